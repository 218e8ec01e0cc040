/*
 * Checks the floating toolbar's fade timer, caption height and caption button bitmaps, the area
 * left between docked controls, texts taken from resources, and the immediate tooltip mode. Each
 * fact builds its own manager.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

public class ChromeTests
{
	/// <summary>
	/// A fade delay of 100 is expected to give a timer interval of 250, while 600 reaches the timer
	/// unchanged.
	/// </summary>
	[Fact]
	public void FloatingToolbarChrome()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager { FloatingToolbarFadeDelay = 100 };
		Assert.Equal( 250, manager.FloatingToolbarFadeTimer.Interval );
		manager.FloatingToolbarFadeDelay = 600;
		Assert.Equal( 600, manager.FloatingToolbarFadeTimer.Interval );

		// The default style's caption must be taller than the caption font. OfficeXP makes it 3
		// pixels taller than that.
		int office2000 = manager.FloatingToolbarCaptionHeight;
		Assert.True( office2000 > UltraToolbarsManager.FloatingCaptionFont.Height );
		manager.Style = ToolbarStyle.OfficeXP;
		Assert.Equal( office2000 + 3, manager.FloatingToolbarCaptionHeight );

		// The bitmaps are cached. The close button is sized like a tool-window caption button, and
		// all four images are distinct objects.
		Image close = manager.FloatingToolbarCloseButtonBitmap;
		Assert.Same( close, manager.FloatingToolbarCloseButtonBitmap );
		Assert.Equal( SystemInformation.ToolWindowCaptionButtonSize, close.Size );
		Image[] buttons = { close, manager.RestoreWindowBitmap, manager.MaximizeWindowBitmap, manager.MinimizeWindowBitmap };
		Assert.Equal( 4, buttons.Distinct().Count() );
	}

	/// <summary>
	/// With no container, the bounds are empty. In the filled form, the left edge is 30+20=50, the
	/// top is 25 and the right is 400-40=360. The bottom stays 300 because the hidden bottom panel
	/// is skipped, and the Fill panel takes no part.
	/// </summary>
	[Fact]
	public void InnerDockedControlsBounds()
	{
		Assert.Equal( Rectangle.Empty, new UltraToolbarsManager().InnerDockedControlsBounds );

		Form form = new Form { ClientSize = new Size( 400, 300 ) };
		form.Controls.Add( new Panel { Dock = DockStyle.Fill } );
		form.Controls.Add( new Panel { Dock = DockStyle.Left, Width = 30 } );
		form.Controls.Add( new Panel { Dock = DockStyle.Left, Width = 20 } );
		form.Controls.Add( new Panel { Dock = DockStyle.Right, Width = 40 } );
		form.Controls.Add( new Panel { Dock = DockStyle.Top, Height = 25 } );
		form.Controls.Add( new Panel { Dock = DockStyle.Bottom, Height = 10, Visible = false } );
		form.Show();
		UltraToolbarsManager manager = new UltraToolbarsManager { DockWithinContainer = form };
		Assert.Equal( Rectangle.FromLTRB( 50, 25, 360, 300 ), manager.InnerDockedControlsBounds );
	}

	[Fact]
	public void TextsComeFromTheResources()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager();
		// These texts come from resources, and the quick-customize tooltip text changes with the
		// Office2003 style.
		Assert.Equal( "Close", manager.ToolbarCloseButtonToolTipText );
		Assert.Equal( "More Buttons", manager.QuickCustomizeToolTipText );
		manager.Style = ToolbarStyle.Office2003;
		Assert.Equal( "Toolbar Options", manager.QuickCustomizeToolTipText );
		Assert.Equal( "(None)", UltraToolbarsManager.NoneLiteral );
	}

	[Fact]
	public void ImmediateToolTipsShowTheActiveToolsTipUntilTheTimerClearsThem()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager { DockWithinContainer = new Form() };
		ToolBase bold = new ToolBase( "Bold" ) { ToolTipText = "Bold text" };
		manager.Tools.Add( bold );
		manager.ActiveTool = bold;
		manager.ImmediateToolTipDisplayMode = true;
		Assert.Equal( "Bold text", manager.ToolTip.ToolTipText );

		// Turning immediate mode off does not take effect at once. It stays true until a timer
		// clears it, so the test pumps messages for up to five seconds.
		manager.ImmediateToolTipDisplayMode = false;
		Assert.True( manager.ImmediateToolTipDisplayMode );
		Helpers.Pump( () => !manager.ImmediateToolTipDisplayMode );
		Assert.False( manager.ImmediateToolTipDisplayMode );

		// ShowToolTipsResolved follows ShowToolTips once the manager has a container.
		Assert.True( manager.ShowToolTipsResolved );
		manager.ShowToolTips = false;
		Assert.False( manager.ShowToolTipsResolved );
	}
}
