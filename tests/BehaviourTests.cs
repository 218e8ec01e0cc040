/*
 * Checks how the toolbars manager ties together capture, focus, customizing, the system menu,
 * cached tools, editors, popup sharing, design-time initialisation and component settings. Each
 * fact builds its own managers and forms, sets some properties and asserts on others. Several
 * facts go through Helpers.MdiChild, so their outcomes depend on the child manager being merged
 * with its parent, where a value set on one manager is read back from the other. The assembly
 * turns off test parallelization, which matters because these facts show real forms and pump
 * messages.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

public class BehaviourTests
{
	/// <summary>
	/// Setting capture on the merged child is expected to land on the parent, so both managers
	/// report the same toolbar, and taking capture turns the toolbar's AutoDropDownMode off.
	/// </summary>
	[Fact]
	public void CaptureIsHeldByTheMdiParent()
	{
		UltraToolbarsManager parent;
		Form parentForm;
		UltraToolbarsManager child = Helpers.MdiChild( out parent, out parentForm );
		UltraToolbar menuBar = new UltraToolbar( "Menu" ) { AutoDropDownMode = true, DockArea = new UltraToolbarsDockArea() };
		child.ToolbarWithCapture = menuBar;
		Assert.Same( menuBar, parent.ToolbarWithCapture );
		Assert.Same( menuBar, child.ToolbarWithCapture );
		Assert.False( menuBar.AutoDropDownMode );

		// An open submenu is added first so that the later release can be seen to close it. While
		// the parent's AllowToolbarCaptureRelease is false, clearing capture through the child
		// leaves the parent holding it.
		menuBar.OpenSubmenuTools.Add( new ToolBase( "File" ) );
		parent.AllowToolbarCaptureRelease = false;
		child.ToolbarWithCapture = null;
		Assert.Same( menuBar, parent.ToolbarWithCapture );

		// Once release is allowed, the same call clears capture, empties the open submenus and
		// starts menu animation on the released toolbar.
		parent.AllowToolbarCaptureRelease = true;
		child.ToolbarWithCapture = null;
		Assert.Null( parent.ToolbarWithCapture );
		Assert.Empty( menuBar.OpenSubmenuTools );
		Assert.True( menuBar.IsMenuAnimationActive );

		// A toolbar given a RootToolbars list, here an empty one, is expected to be refused as the
		// capture holder, so capture stays null.
		parent.ToolbarWithCapture = new UltraToolbar( "Merged" ) { RootToolbars = new ArrayList() };
		Assert.Null( parent.ToolbarWithCapture );
	}

	/// <summary>
	/// Focus is derived from capture. With no capture, the active tool has no focus. Once a toolbar
	/// takes capture, the active tool gains focus, and the toolbar tool with focus is the outermost
	/// owner, found by walking OwningMenuInternal from Name through Recent to File.
	/// </summary>
	[Fact]
	public void FocusFollowsCaptureAndEditing()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager();
		ToolBase file = new ToolBase( "File" );
		ToolBase recent = new ToolBase( "Recent" ) { OwningMenuInternal = file };
		ToolBase name = new ToolBase( "Name" ) { OwningMenuInternal = recent, Editor = manager.TextEditor };
		manager.ActiveTool = name;
		Assert.Null( manager.ToolWithFocus );

		manager.ToolbarWithCapture = new UltraToolbar( "Menu" );
		Assert.Same( name, manager.ToolWithFocus );
		Assert.Same( file, manager.ToolbarToolWithFocus );
		Assert.False( manager.IsInEditMode );

		// Entering edit mode on the editor that the tool uses makes it the tool being edited.
		// Editing keeps focus on that tool even after capture is dropped, and only leaving edit
		// mode clears both.
		manager.TextEditor.EnterEditMode();
		Assert.True( manager.IsInEditMode );
		Assert.Same( name, manager.ToolBeingEdited );
		manager.ToolbarWithCapture = null;
		Assert.Same( name, manager.ToolWithFocus );

		manager.TextEditor.ExitEditMode();
		Assert.Null( manager.ToolBeingEdited );
		Assert.Null( manager.ToolWithFocus );
	}

	/// <summary>
	/// While customizing is on, HideNonRecentlyUsedItems reads false even though it was set true.
	/// After customizing ends, AlwaysShowFullMenus forces the same result.
	/// </summary>
	[Fact]
	public void CustomizingHighlightsTheToolAndShowsFullMenus()
	{
		Form form = new Form();
		form.Show();
		List<Rectangle> invalidated = new List<Rectangle>();
		form.Invalidated += ( sender, e ) => invalidated.Add( e.InvalidRect );
		ToolBase a = new ToolBase( "A" ) { UIElement = new UIElement( form, new Rectangle( 0, 0, 10, 10 ) ) };
		ToolBase b = new ToolBase( "B" ) { UIElement = new UIElement( form, new Rectangle( 20, 0, 10, 10 ) ) };
		UltraToolbarsManager manager = new UltraToolbarsManager { HideNonRecentlyUsedItems = true, Customizing = true };
		Assert.False( manager.HideNonRecentlyUsedItems );

		manager.ToolBeingCustomized = a;
		manager.ToolBeingCustomized = b;
		// Three invalidations are expected across the two assignments, the third and last being
		// A's rectangle, so switching to B also repaints A. The customize dialog's selected tool
		// follows the change.
		Assert.Equal( 3, invalidated.Count );
		Assert.Equal( new Rectangle( 0, 0, 10, 10 ), invalidated[ 2 ] );
		Assert.Same( b, manager.CustomizeDialog.SelectedTool );

		manager.Customizing = false;
		Assert.True( manager.HideNonRecentlyUsedItems );
		manager.AlwaysShowFullMenus = true;
		Assert.False( manager.HideNonRecentlyUsedItems );
	}

	/// <summary>
	/// The parent's system menu is expected only while it is not customizing and while the active
	/// MDI child shows its window buttons. A manager with no container has none.
	/// </summary>
	[Fact]
	public void SystemMenuBelongsToAnActiveChildWithWindowButtons()
	{
		UltraToolbarsManager parent;
		Form parentForm;
		Helpers.MdiChild( out parent, out parentForm );
		Assert.NotNull( parent.SystemMenu );
		parent.Customizing = true;
		Assert.Null( parent.SystemMenu );

		parent.Customizing = false;
		Form child = parentForm.ActiveMdiChild;
		child.ControlBox = child.MinimizeBox = child.MaximizeBox = false;
		Assert.Null( parent.SystemMenu );
		Assert.Null( new UltraToolbarsManager().SystemMenu );
	}

	/// <summary>
	/// CachedToolsList is the tools sorted by key: Paste then Copy are added, and Copy then Paste
	/// are cached. Repeated reads return the same instance. RemoveAt(0) drops Paste, the first one
	/// added, and the next read gives a rebuilt list holding only Copy.
	/// </summary>
	[Fact]
	public void CachedToolsListIsSortedAndRebuiltOnChange()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager();
		manager.Tools.Add( new ToolBase( "Paste" ) );
		manager.Tools.Add( new ToolBase( "Copy" ) );
		ArrayList cached = manager.CachedToolsList;
		Assert.Equal( new[] { "Copy", "Paste" }, Keys( cached ) );
		Assert.Same( cached, manager.CachedToolsList );

		manager.Tools.RemoveAt( 0 );
		Assert.Equal( new[] { "Copy" }, Keys( manager.CachedToolsList ) );
	}

	/// <summary>
	/// Projects the list to its keys so it can be compared with an expected array. The foreach cast
	/// throws if any element is not a ToolBase.
	/// </summary>
	static IEnumerable<string> Keys( ArrayList tools )
	{
		foreach ( ToolBase tool in tools )
			yield return tool.Key;
	}

	/// <summary>
	/// The font and text editors are created once and then reused. The font editor takes
	/// ShowFontNamesInFont from the manager, and entering edit mode through it makes the active
	/// tool the tool being edited.
	/// </summary>
	[Fact]
	public void EditorsAreCreatedOnceAndHooked()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager { ShowFontNamesInFont = true };
		FontNameEditor fontEditor = manager.FontEditor;
		Assert.Same( fontEditor, manager.FontEditor );
		Assert.Same( manager.TextEditor, manager.TextEditor );
		Assert.True( fontEditor.ShowFontNamesInFont );

		manager.ActiveTool = new ToolBase( "Font" );
		fontEditor.EnterEditMode();
		Assert.Same( manager.ActiveTool, manager.ToolBeingEdited );
	}

	/// <summary>
	/// A merged child shares its parent's popup manager, and turning MdiMergeable off gives it a
	/// separate one.
	/// </summary>
	[Fact]
	public void MergedChildUsesItsParentsPopupManager()
	{
		UltraToolbarsManager parent;
		Form parentForm;
		UltraToolbarsManager child = Helpers.MdiChild( out parent, out parentForm );
		Assert.Same( parent.PopupManager, child.PopupManager );
		child.MdiMergeable = false;
		Assert.NotSame( parent.PopupManager, child.PopupManager );
	}

	/// <summary>
	/// A design-time BeginInit on an inherited manager marks every toolbar, tool and option set
	/// present as inherited. It also moves the floating toolbar back to Top with no dock area.
	/// </summary>
	[Fact]
	public void DesignTimeBeginInitMarksEverythingInheritedOnce()
	{
		UltraToolbarsManager manager = new UltraToolbarsManager { HideToolbars = true };
		UltraToolbar floating = new UltraToolbar( "Floating" ) { DockedPosition = DockedPosition.Floating, DockArea = new UltraToolbarsDockArea() };
		ToolBase tool = new ToolBase( "Cut" );
		OptionSet optionSet = new OptionSet();
		manager.Toolbars.Add( floating );
		manager.Tools.Add( tool );
		manager.OptionSets.Add( optionSet );
		DesignSite site = new DesignSite();
		// The site answers the inheritance service with whatever the test sets. Only Inherited,
		// and not InheritedReadOnly, makes IsInherited true.
		manager.Site = site;
		Assert.False( manager.IsInherited );
		site.Inheritance = InheritanceAttribute.InheritedReadOnly;
		Assert.False( manager.IsInherited );
		site.Inheritance = InheritanceAttribute.Inherited;
		Assert.True( manager.IsInherited );
		Assert.False( manager.ShowToolTipsResolved );
		Assert.True( manager.HideToolbarsResolved );

		manager.BeginInit();
		Assert.True( manager.Initializing );
		Assert.True( floating.Inherited && tool.Inherited && optionSet.Inherited );
		Assert.Equal( DockedPosition.Top, floating.DockedPosition );
		Assert.Null( floating.DockArea );
		manager.EndInit();
		Assert.True( manager.Initialized );

		// A toolbar added after the first BeginInit stays unmarked on the second call, so marking
		// happens once.
		UltraToolbar later = new UltraToolbar( "Later" );
		manager.Toolbars.Add( later );
		manager.BeginInit();
		Assert.False( later.Inherited );
	}

	[Fact]
	public void ComponentSettingsGoThroughTheSettingsObject()
	{
		// The manager is built with a container and given a SettingsKey. Load and reset each
		// advance SettingsSequence, giving 2, and save raises SettingsSaving on the Settings
		// object.
		UltraToolbarsManager manager = new UltraToolbarsManager( new Container() ) { SettingsKey = "Main" };
		bool saved = false;
		manager.Settings.SettingsSaving += ( sender, e ) => saved = true;
		manager.LoadComponentSettings();
		manager.ResetComponentSettings();
		Assert.Equal( 2, manager.SettingsSequence );
		manager.SaveComponentSettings();
		Assert.True( saved );
	}
}
