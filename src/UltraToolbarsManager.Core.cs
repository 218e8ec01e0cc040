/*
 * Core of the toolbars manager component: its settings, collections and MDI wiring. Assigning
 * DockWithinContainer records the manager in a process-wide table keyed by form and hooks that
 * form's MdiChildActivate event. When an MDI parent activates a child, the parent's manager looks
 * the child up in that table and sets itself as the child manager's MDI parent manager. The
 * collections, the caption font and the caption button bitmaps are built on first use and then
 * reused. Editor events track which tool is being edited, and the IPersistComponentSettings
 * methods pass through to the Settings object, counting reloads and resets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Private Members

		private static Hashtable toolTypes;
		/// <summary>
		/// Shared by every manager in the process; it maps each Form to the manager last docked
		/// within it, and this is how an MDI parent finds its child's manager.
		/// </summary>
		private static Hashtable formManagers = new Hashtable();
		private static Font floatingCaptionFont;
		/// <summary>
		/// Ordered to match CachedBitmapIndex, from index 0 for Close through 3 for Minimize; its
		/// length, 4, also sizes the bitmap cache.
		/// </summary>
		private static CaptionButton[] captionButtons = new CaptionButton[]{ CaptionButton.Close, CaptionButton.Restore, CaptionButton.Maximize, CaptionButton.Minimize };

		private System.Windows.Forms.Timer floatingToolbarFadeTimer;
		private int floatingToolbarFadeDelay;
		private int floatingCaptionFontTextHeight;
		private ArrayList floatingWindows;
		private FloatingToolbarWindowBase floatingWindowBeingDragged;
		private Image[] cachedBitmaps;
		private DropdownCloseupManager dropdownCloseupManager;
		private EditorOwner editorOwner;
		private FontNameEditor fontEditor;
		private bool hideNonRecentlyUsedItems;
		private PopupManager popupManager;
		private ArrayList popupControls;
		private EditorWithText textEditor;
		private ToolbarListMenuAgent toolbarListMenuAgent;
		private ToolBase toolBeingCustomized;
		private CustomizeDialog customizeDialog;
		private ToolBase toolBeingDragged;
		private UltraToolbar toolbarBeingDragged;
		private ToolBase toolBeingEdited;
		private ToolBase toolBeingResized;
		/// <summary>
		/// Read through the ToolDragPointInfo property, which returns a copy because this is a
		/// struct.
		/// </summary>
		private ToolDragPointInfo toolDragPointInfo;
		private UltraToolbar toolbarWithCapture;
		private bool allowToolbarCaptureRelease = true;
		private ToolBase activeTool;
		private SystemMenuTool systemMenu = new SystemMenuTool();
		private bool designModeBeginInitCalled;
		private List<UltraToolbar> toolbars;
		private bool hasInheritedToolbars;
		private ToolsCollection tools;
		private bool hasInheritedTools;
		private List<OptionSet> optionSets;
		private bool hasInheritedOptionSets;
		private Control dockWithinContainer;
		private bool containerSetOnAncestorForm;
		private bool initializing;
		private bool loading;
		private bool isCustomizerToolbarManager;
		private int settingsSequence;
		private UltraToolbarsManagerApplicationSettings settings;
		private string settingsKey = string.Empty;
		private bool saveSettings;
		private UltraToolbarsManager mdiParentManager;
		private UltraToolbarsManager activeMdiChildManager;
		private UltraToolbarsManager newMdiChildInitializing;
		private bool isMergingMdiChild;
		private bool mdiMergeable = true;
		private bool menuAnimationEnabled;
		private Image menuExpandButton2003;
		private bool leftButtonDownOnMenuItem;
		private Font menuFont;
		private PopupMenuMetrics metrics;
		private DefaultableBoolean rightAlignedMenus;
		private bool immediateToolTipDisplayMode;
		private System.Windows.Forms.Timer toolTipDisplayModeDelayTimer;
		private ToolTip toolTip;
		/// <summary>
		/// Starts at -1 so it differs from any Version a ToolsCollection reports, since that starts
		/// at 0 and is only ever incremented.
		/// </summary>
		private int cachedToolsVersion = -1;
		private ArrayList cachedTools;
		private Hashtable contextMenuUltras;
		private Hashtable toolbarPagerControlsList;
		private QuickToolCustomizer quickToolCustomizer;
		private Blend gradientBlend;
		private Blend checkColumnGradientBlend;
		private bool processingSysCommand;
		private UltraTaskPaneToolbar lastActiveTaskPane;
		private ToolbarStyle style;
		private bool showToolTips = true;
		private bool alwaysShowFullMenus;
		private bool useLargeImagesOnMenu;
		private bool useLargeImagesOnToolbar;
		private bool hideToolbars;
		private bool supportThemes = true;
		private bool showFontNamesInFont;

		#endregion Private Members

		#region Constructors

		public UltraToolbarsManager()
		{
		}

		public UltraToolbarsManager( IContainer container ) : this()
		{
			// Adding the manager to the container sites it there and ties its disposal to the
			// container's; a null container throws here.
			container.Add( this );
		}

		#endregion Constructors

		#region Public Properties

		#region Style
		public ToolbarStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}
		#endregion Style

		#region DockWithinContainer
		public Control DockWithinContainer
		{
			get { return this.dockWithinContainer; }
			set
			{
				this.dockWithinContainer = value;

				// Records this manager for its form, so that the manager of an MDI parent finds
				// the manager of each child it activates.
				Form form = this.FindForm();
				// FindForm works through dockWithinContainer, so the field has to be assigned
				// first; a container not yet placed on a form gives null, and then nothing is
				// registered or hooked.
				if ( form != null )
				{
					// Replaces any manager registered earlier for the same form.
					UltraToolbarsManager.formManagers[ form ] = this;
					form.MdiChildActivate += new EventHandler( this.OnMdiChildActivate );
				}
			}
		}
		#endregion DockWithinContainer

		#region ShowToolTips
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set { this.showToolTips = value; }
		}
		#endregion ShowToolTips

		#region AlwaysShowFullMenus
		public bool AlwaysShowFullMenus
		{
			get { return this.alwaysShowFullMenus; }
			set { this.alwaysShowFullMenus = value; }
		}
		#endregion AlwaysShowFullMenus

		#region UseLargeImagesOnMenu
		public bool UseLargeImagesOnMenu
		{
			get { return this.useLargeImagesOnMenu; }
			set { this.useLargeImagesOnMenu = value; }
		}
		#endregion UseLargeImagesOnMenu

		#region UseLargeImagesOnToolbar
		public bool UseLargeImagesOnToolbar
		{
			get { return this.useLargeImagesOnToolbar; }
			set { this.useLargeImagesOnToolbar = value; }
		}
		#endregion UseLargeImagesOnToolbar

		#region HideToolbars
		public bool HideToolbars
		{
			get { return this.hideToolbars; }
			set { this.hideToolbars = value; }
		}
		#endregion HideToolbars

		#region MdiMergeable
		public bool MdiMergeable
		{
			get { return this.mdiMergeable; }
			set { this.mdiMergeable = value; }
		}
		#endregion MdiMergeable

		#region SupportThemes
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
		}
		#endregion SupportThemes

		#region ShowFontNamesInFont
		public bool ShowFontNamesInFont
		{
			get { return this.showFontNamesInFont; }
			set { this.showFontNamesInFont = value; }
		}
		#endregion ShowFontNamesInFont

		#region RightAlignedMenus
		public DefaultableBoolean RightAlignedMenus
		{
			get { return this.rightAlignedMenus; }
			set { this.rightAlignedMenus = value; }
		}
		#endregion RightAlignedMenus

		#region FloatingToolbarFadeDelay
		public int FloatingToolbarFadeDelay
		{
			get { return this.floatingToolbarFadeDelay; }
			set { this.floatingToolbarFadeDelay = value; }
		}
		#endregion FloatingToolbarFadeDelay

		#region Toolbars
		public List<UltraToolbar> Toolbars
		{
			get
			{
				if ( this.toolbars == null )
					this.toolbars = new List<UltraToolbar>();

				return this.toolbars;
			}
		}
		#endregion Toolbars

		#region Tools
		public ToolsCollection Tools
		{
			get
			{
				if ( this.tools == null )
					this.tools = new ToolsCollection( this );

				return this.tools;
			}
		}
		#endregion Tools

		#region OptionSets
		public List<OptionSet> OptionSets
		{
			get
			{
				if ( this.optionSets == null )
					this.optionSets = new List<OptionSet>();

				return this.optionSets;
			}
		}
		#endregion OptionSets

		#region ActiveTool
		public ToolBase ActiveTool
		{
			get { return this.activeTool; }
			internal set { this.activeTool = value; }
		}
		#endregion ActiveTool

		#region SettingsKey
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = value; }
		}
		#endregion SettingsKey

		#region SaveSettings
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}
		#endregion SaveSettings

		#endregion Public Properties

		#region Internal Properties

		#region IsDesignMode
		internal bool IsDesignMode
		{
			// Component.DesignMode is true only while the component is sited in a designer; an
			// unsited manager reports false.
			get { return this.DesignMode; }
		}
		#endregion IsDesignMode

		#region IsFormActive
		internal bool IsFormActive
		{
			get
			{
				Form form = this.FindForm();
				// False when there is no container, no form, or another form is active.
				return form != null && form == Form.ActiveForm;
			}
		}
		#endregion IsFormActive

		#region ActiveMdiChildForm
		internal Form ActiveMdiChildForm
		{
			get
			{
				Form form = this.FindForm();
				// Null when no form is found or the MDI parent has no active child.
				return form != null ? form.ActiveMdiChild : null;
			}
		}
		#endregion ActiveMdiChildForm

		#region MdiParentManager
		internal UltraToolbarsManager MdiParentManager
		{
			get { return this.mdiParentManager; }
		}
		#endregion MdiParentManager

		#region Customizing
		// True while a customize dialog is open.
		internal bool Customizing
		{
			get { return this.customizeDialog != null; }
			// Setting true always builds a new dialog, even if one is already open, so
			// SelectedTool starts over as null; setting false drops the dialog.
			set { this.customizeDialog = value ? new CustomizeDialog() : null; }
		}
		#endregion Customizing

		#region CustomizeDialog
		internal CustomizeDialog CustomizeDialog
		{
			get { return this.customizeDialog; }
		}
		#endregion CustomizeDialog

		#region AllowToolbarCaptureRelease
		internal bool AllowToolbarCaptureRelease
		{
			get { return this.allowToolbarCaptureRelease; }
			set { this.allowToolbarCaptureRelease = value; }
		}
		#endregion AllowToolbarCaptureRelease

		#region FloatingCaptionFont
		internal static Font FloatingCaptionFont
		{
			get
			{
				// Read once per process and shared by every manager; a later change to the system
				// caption font is not picked up.
				if ( UltraToolbarsManager.floatingCaptionFont == null )
					UltraToolbarsManager.floatingCaptionFont = SystemFonts.SmallCaptionFont;

				return UltraToolbarsManager.floatingCaptionFont;
			}
		}
		#endregion FloatingCaptionFont

		#region ToolDragPointInfo
		internal ToolDragPointInfo ToolDragPointInfo
		{
			get { return this.toolDragPointInfo; }
		}
		#endregion ToolDragPointInfo

		#endregion Internal Properties

		#region Methods

		#region FindForm
		internal Form FindForm()
		{
			// Null until DockWithinContainer is set; a form returns itself from Control.FindForm,
			// so a Form container gives that same form.
			return this.dockWithinContainer != null ? this.dockWithinContainer.FindForm() : null;
		}
		#endregion FindForm

		#region MeasureString
		internal Size MeasureString( AppearanceData appearance, Font font, string text )
		{
			// Measures the text with GDI text rendering through TextRenderer.
			return TextRenderer.MeasureText( text, font );
		}
		#endregion MeasureString

		#region GetCachedBitmap
		// Draws each caption button glyph once, at the size of a tool window's caption button.
		internal Image GetCachedBitmap( CachedBitmapIndex index )
		{
			// The array is created on the first call, with one slot per caption button.
			if ( this.cachedBitmaps == null )
				this.cachedBitmaps = new Image[ UltraToolbarsManager.captionButtons.Length ];

			// Each glyph is drawn once per manager; for example, MinimizeWindow is 3, so slot 3
			// gets CaptionButton.Minimize. Later calls return the same Image, so a caller that
			// disposed it would break every later caller.
			if ( this.cachedBitmaps[ (int)index ] == null )
			{
				// The system size is read when a glyph is first drawn; later changes to it don't
				// resize glyphs already cached.
				Size size = SystemInformation.ToolWindowCaptionButtonSize;
				Bitmap bitmap = new Bitmap( size.Width, size.Height );

				using ( Graphics g = Graphics.FromImage( bitmap ) )
					ControlPaint.DrawCaptionButton( g, new Rectangle( Point.Empty, size ), UltraToolbarsManager.captionButtons[ (int)index ], ButtonState.Flat );

				this.cachedBitmaps[ (int)index ] = bitmap;
			}

			return this.cachedBitmaps[ (int)index ];
		}
		#endregion GetCachedBitmap

		#region HookEditorEvents
		/// <summary>
		/// After this, entering edit mode records the manager's ActiveTool as the tool being
		/// edited, and leaving edit mode clears that record, so ActiveTool has to be set before the
		/// editor enters edit mode.
		/// </summary>
		private void HookEditorEvents( EmbeddableEditorBase editor )
		{
			editor.AfterEnterEditMode += new EventHandler( this.OnEditorAfterEnterEditMode );
			editor.AfterExitEditMode += new EventHandler( this.OnEditorAfterExitEditMode );
		}

		private void OnEditorAfterEnterEditMode( object sender, EventArgs e )
		{
			this.toolBeingEdited = this.ActiveTool;
		}

		private void OnEditorAfterExitEditMode( object sender, EventArgs e )
		{
			this.toolBeingEdited = null;
		}
		#endregion HookEditorEvents

		#region RemoveToolbarFromDockArea
		// Takes the toolbar out of its dock area or floating window and docks it at the top.
		internal void RemoveToolbarFromDockArea( UltraToolbar toolbar )
		{
			toolbar.DockArea = null;
			toolbar.DockedPosition = DockedPosition.Top;
		}
		#endregion RemoveToolbarFromDockArea

		#region IsToolBeingDragged
		internal bool IsToolBeingDragged()
		{
			return this.toolBeingDragged != null;
		}
		#endregion IsToolBeingDragged

		#region GetToolbarControls
		/// <summary>
		/// Searches the whole control tree below controls depth-first, appending every
		/// System.Windows.Forms.ToolBar in visit order. For example, a ToolBar on the form and one
		/// inside a Panel are both found, and a ToolBar's own children are searched too.
		/// </summary>
		private static void GetToolbarControls( ArrayList toolbarControls, Control.ControlCollection controls )
		{
			foreach ( Control control in controls )
			{
				if ( control is System.Windows.Forms.ToolBar )
					toolbarControls.Add( control );

				GetToolbarControls( toolbarControls, control.Controls );
			}
		}
		#endregion GetToolbarControls

		#region ToolTipDisplayModeDelayTimerExpired
		private void ToolTipDisplayModeDelayTimerExpired( object sender, EventArgs e )
		{
			// Turning the timer off makes each start give a single tick, which ends immediate
			// tooltip display mode.
			this.toolTipDisplayModeDelayTimer.Enabled = false;
			this.immediateToolTipDisplayMode = false;
		}
		#endregion ToolTipDisplayModeDelayTimerExpired

		#region OnFloatingToolbarFadeTimer
		private void OnFloatingToolbarFadeTimer( object sender, EventArgs e )
		{
			// Disabling the timer means it fires once per start.
			this.floatingToolbarFadeTimer.Enabled = false;
		}
		#endregion OnFloatingToolbarFadeTimer

		#region InvalidateActiveTaskPaneToolbar
		private void InvalidateActiveTaskPaneToolbar()
		{
			// If no task pane toolbar is remembered, or it has no dock area, there is nothing to
			// repaint.
			if ( this.lastActiveTaskPane != null && this.lastActiveTaskPane.DockArea != null )
				this.lastActiveTaskPane.DockArea.Invalidate();
		}
		#endregion InvalidateActiveTaskPaneToolbar

		#region OnMdiChildActivate
		private void OnMdiChildActivate( object sender, EventArgs e )
		{
			// The sender is the MDI parent whose event fired; the cast requires it to be a Form.
			Form child = ( (Form)sender ).ActiveMdiChild;

			// Hashtable gives null for a key it lacks, so a child form with no registered manager,
			// or no active child at all, leaves activeMdiChildManager null.
			this.activeMdiChildManager = child != null ? UltraToolbarsManager.formManagers[ child ] as UltraToolbarsManager : null;

			// Gives the child's manager a link back to this parent manager, which it reads through
			// MdiParentManager.
			if ( this.activeMdiChildManager != null )
				this.activeMdiChildManager.mdiParentManager = this;
		}
		#endregion OnMdiChildActivate

		#endregion Methods

		#region ISupportInitialize

		public void BeginInit()
		{
			// Between BeginInit and EndInit, initializing is true; in design mode the call is also
			// recorded in DesignModeBeginInitCalled.
			this.initializing = true;

			if ( this.DesignMode )
				this.DesignModeBeginInitCalled = true;
		}

		public void EndInit()
		{
			this.initializing = false;
		}

		#endregion ISupportInitialize

		#region IExtenderProvider

		public bool CanExtend( object extendee )
		{
			// Any Control qualifies, forms included.
			return extendee is Control;
		}

		#endregion IExtenderProvider

		#region IMessageFilter

		// No message is filtered out.
		public bool PreFilterMessage( ref Message m )
		{
			return false;
		}

		#endregion IMessageFilter

		#region IPersistComponentSettings

		public void LoadComponentSettings()
		{
			this.Settings.Reload();
			// Counts reloads and resets; saving doesn't change the count.
			this.settingsSequence++;
		}

		public void ResetComponentSettings()
		{
			this.Settings.Reset();
			this.settingsSequence++;
		}

		public void SaveComponentSettings()
		{
			this.Settings.Save();
		}

		#endregion IPersistComponentSettings
	}
}
