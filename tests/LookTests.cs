/*
 * Checks looks that follow the style and the MDI merge: settings handed from parent to merged
 * child, tabbed MDI detection, the Office2003 expand-button bitmap, colour tables, theme
 * resolution, lookups of a form's main menu and toolbars, and repainting when the task pane
 * changes. Several facts rely on a shown form so that invalidation and merging take effect.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

public class LookTests
{
	[Fact]
	public void MdiChildIsMergedWithItsParentAndHandsSettingsUp()
	{
		UltraToolbarsManager parent;
		Form parentForm;
		UltraToolbarsManager child = Helpers.MdiChild( out parent, out parentForm );
		// The style and large-image settings set on the parent are read through the merged child.
		// The child resolves HideToolbars as true, while the parent does not.
		parent.Style = ToolbarStyle.Office2003;
		parent.UseLargeImagesOnMenu = parent.UseLargeImagesOnToolbar = true;
		Assert.True( child.IsMdiMerged && parent.IsMdiMerged );
		Assert.True( child.UseLargeImagesOnMenuResolved && child.UseLargeImagesOnToolbarResolved );
		Assert.Same( Office2003ColorTable.Colors, child.MSColors );
		Assert.True( child.HideToolbarsResolved );
		Assert.False( parent.HideToolbarsResolved );

		Assert.False( child.IsTabbedMdi );
		// IsTabbedMdi follows the Enabled flag of the tabbed MDI manager registered on the parent
		// form, read at each call rather than captured when it is registered.
		TabbedMdi tabbedMdi = new TabbedMdi { Enabled = true };
		MdiParentManager.SetTabbedMdiManager( parentForm, tabbedMdi );
		Assert.True( child.IsTabbedMdi );
		tabbedMdi.Enabled = false;
		Assert.False( child.IsTabbedMdi );

		// Unmerging drops the handed-down image settings and HideToolbars, yet the child still
		// reports the Office2003 colour table.
		child.MdiMergeable = false;
		Assert.False( child.IsMdiMerged || parent.IsMdiMerged );
		Assert.False( child.UseLargeImagesOnMenuResolved || child.UseLargeImagesOnToolbarResolved );
		Assert.False( child.HideToolbarsResolved );
		Assert.Same( Office2003ColorTable.Colors, child.MSColors );
	}

	[Fact]
	public void MenuLookFollowsTheStyle()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager { Style = ToolbarStyle.Office2003 };
		// The expand-button bitmap is built once and sized from Metrics. The pixel checks expect
		// black at (6,5), the light end of the gradient near the top left and the dark end near
		// the bottom right, within 20 on the red channel.
		Bitmap button = (Bitmap)manager.MenuExpandButton2003;
		Assert.Same( button, manager.MenuExpandButton2003 );
		Assert.Equal( manager.Metrics.MenuExpandButton2003Size, button.Size );
		Assert.Equal( Color.Black.ToArgb(), button.GetPixel( 6, 5 ).ToArgb() );
		Assert.InRange( button.GetPixel( 4, 4 ).R, Office2003ColorTable.Colors.MenuExpandButtonGradientLight.R - 20, 255 );
		Assert.InRange( button.GetPixel( 14, 14 ).R, 0, Office2003ColorTable.Colors.MenuExpandButtonGradientDark.R + 20 );
		Assert.Equal( SystemInformation.MenuFont, manager.MenuFont );
		Assert.NotNull( manager.CheckColumnGradientBlend );

		// GradientBlend exists exactly when themes are active. ThemesActive requires theme
		// support, an active theme, themed application controls and SupportThemes.
		manager.Style = ToolbarStyle.VisualStudio2005;
		Assert.Same( VisualStudio2005ColorTable.Colors, manager.MSColors );
		Assert.Equal( manager.ThemesActive, manager.GradientBlend != null );
		Assert.Equal( XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed, manager.ThemesActive );
		manager.SupportThemes = false;
		Assert.False( manager.ThemesActive );

		// OfficeXP has no colour table and no blends.
		manager.Style = ToolbarStyle.OfficeXP;
		Assert.Null( manager.MSColors );
		Assert.Null( manager.CheckColumnGradientBlend );
		Assert.Null( manager.GradientBlend );

		// While RightAlignedMenus is Default, the system setting decides. True or False overrides
		// it.
		Assert.Equal( SystemInformation.RightAlignedMenus, manager.RightAlignedMenusResolved );
		manager.RightAlignedMenus = DefaultableBoolean.True;
		Assert.True( manager.RightAlignedMenusResolved );
		manager.RightAlignedMenus = DefaultableBoolean.False;
		Assert.False( manager.RightAlignedMenusResolved );
	}

	[Fact]
	public void FormLookupsFindMenusAndToolbars()
	{
		Container components = new Container();
		// FormMainMenu is found among the components of the container the manager was built with,
		// and a manager built without one returns null.
		MainMenu mainMenu = new MainMenu( components );
		UltraToolbarsManager manager = new UltraToolbarsManager( components );
		Assert.Same( mainMenu, manager.FormMainMenu );
		Assert.Null( new UltraToolbarsManager().FormMainMenu );

		Form form = new Form();
		Panel panel = new Panel();
		ToolBar nested = new ToolBar();
		ToolBar top = new ToolBar();
		panel.Controls.Add( nested );
		form.Controls.Add( top );
		form.Controls.Add( panel );
		// FormToolbarControls is null with no container, or when the container holds no ToolBar.
		// Otherwise it lists every ToolBar, nested ones included, here with the top one before the
		// nested one.
		Assert.Null( manager.FormToolbarControls );
		manager.DockWithinContainer = form;
		Assert.Equal( new[] { top, nested }, manager.FormToolbarControls );
		form.Controls.Clear();
		Assert.Null( manager.FormToolbarControls );

		// MainMenuBar is the toolbar flagged IsMainMenuBar, and stays null until one is added.
		UltraToolbar menuBar = new UltraToolbar( "Menu" ) { IsMainMenuBar = true };
		manager.Toolbars.Add( new UltraToolbar( "Standard" ) );
		Assert.Null( manager.MainMenuBar );
		manager.Toolbars.Add( menuBar );
		Assert.Same( menuBar, manager.MainMenuBar );
	}

	[Fact]
	public void NewTaskPaneInvalidatesTheOldOne()
	{
		Form form = new Form();
		UltraTaskPaneToolbar oldPane = new UltraTaskPaneToolbar( "Old" ) { DockArea = new UltraToolbarsDockArea() };
		UltraTaskPaneToolbar newPane = new UltraTaskPaneToolbar( "New" ) { DockArea = new UltraToolbarsDockArea() };
		form.Controls.Add( oldPane.DockArea );
		form.Controls.Add( newPane.DockArea );
		form.Show();
		int oldPaints = 0, newPaints = 0;
		oldPane.DockArea.Invalidated += ( sender, e ) => oldPaints++;
		newPane.DockArea.Invalidated += ( sender, e ) => newPaints++;
		UltraToolbarsManager manager = new UltraToolbarsManager { DockWithinContainer = form };

		// Replacing LastActiveTaskPane invalidates the old pane's dock area exactly once and
		// leaves the new pane's untouched.
		manager.LastActiveTaskPane = oldPane;
		manager.LastActiveTaskPane = newPane;
		Assert.Equal( 1, oldPaints );
		Assert.Equal( 0, newPaints );
		Assert.Same( newPane, manager.LastActiveTaskPane );
	}
}
