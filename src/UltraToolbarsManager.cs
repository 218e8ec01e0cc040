/*
 * Internal properties on one part of the toolbars manager that other toolbar, popup and designer
 * code reads. Most of them create a helper on first access and cache it in a backing field:
 * timers, editors, the popup manager, the tooltip, metrics, gradient blends and a drawn
 * menu-expand bitmap. Others read drag, customize, capture or focus state that the manager keeps
 * in fields. When a manager belongs to a merged MDI child, several getters pass the question to
 * the parent manager, so parent and child share one popup manager, capture toolbar, edited tool
 * and color table. Style-dependent getters turn the Style, theme and system settings into concrete
 * values, or return null when a feature does not apply.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	/// <summary>
	/// Provides menus and toolbars that can dock along the sides of a form or can float free in its own window with a palette caption area.
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
		IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, 
		IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider,
        IPersistComponentSettings
	{
		#region Floating Toolbars and Windows

		#region FloatingToolbarFadeTimer
		/// <summary>
		/// Timer that drives the fading of floating toolbars. It is created disabled on first
		/// access. Its Tick goes to OnFloatingToolbarFadeTimer.
		/// </summary>
		internal System.Windows.Forms.Timer FloatingToolbarFadeTimer
		{
			get
			{
				if (this.floatingToolbarFadeTimer == null)
				{
					this.floatingToolbarFadeTimer = 
						Infragistics.Win.Utilities.CreateTimer();
					this.floatingToolbarFadeTimer.Tick += new EventHandler(this.OnFloatingToolbarFadeTimer);
					this.floatingToolbarFadeTimer.Enabled = false;
				}

				// The interval is reapplied on every get, so a changed fade delay takes effect the
				// next time the timer is fetched. It never drops below 250 ms: a delay of 100
				// gives 250, and a delay of 400 gives 400.
				this.floatingToolbarFadeTimer.Interval = 
					Math.Max(250, this.floatingToolbarFadeDelay);


				return this.floatingToolbarFadeTimer;
			}
		}

		#endregion FloatingToolbarFadeTimer

		#region FloatingToolbarCaptionHeight
		/// <summary>
		/// Height of a floating toolbar's caption, based on the measured text height of the
		/// floating caption font.
		/// </summary>
		internal int FloatingToolbarCaptionHeight
		{
			get
			{
				// A value below 1 means the font has not been measured yet. The sample "Wy" has
				// both an ascender and a descender, so the measured height covers the full line.
				// The result is cached after the first measurement.
				if (this.floatingCaptionFontTextHeight < 1)
				{
					this.floatingCaptionFontTextHeight = this.MeasureString(new AppearanceData(), 
						UltraToolbarsManager.FloatingCaptionFont, "Wy").Height;
				}

				int ret = this.floatingCaptionFontTextHeight;

				// XP, Office 2003 and VS2005 styles add 4 pixels of padding, and other styles add
				// 1. For a text height of 13 this gives 17 or 14.
				if (this.IsXpOr2003OrVS2005Style)
					ret += 4;
				else
					ret++;

				return ret;
			}
		}
		#endregion FloatingToolbarCaptionHeight

		#region FloatingToolbarCloseButtonBitmap
		internal Image FloatingToolbarCloseButtonBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow);
			}
		}
		#endregion FloatingToolbarCloseButtonBitmap

		#region FloatingWindows

		/// <summary>
		/// Lazily created list of floating toolbar windows. It never returns null, so callers can
		/// add to it or enumerate it without checking.
		/// </summary>
		internal ArrayList FloatingWindows
		{
			get
			{
				if ( this.floatingWindows == null )
					this.floatingWindows = new ArrayList( 10 );

				return this.floatingWindows;
			}
		}
		#endregion FloatingWindows

		#region FloatingWindowBeingDragged

		internal FloatingToolbarWindowBase FloatingWindowBeingDragged
		{
			get { return this.floatingWindowBeingDragged; }
		}
		#endregion FloatingWindowBeingDragged

		#region InnerDockedControlsBounds

		/// <summary>
		/// Client-area rectangle that is left over inside DockWithinContainer after the visible
		/// controls docked to each side. It returns Rectangle.Empty when there is no container.
		/// </summary>
		internal Rectangle InnerDockedControlsBounds
		{
			get
			{
				if (this.DockWithinContainer == null)
					return Rectangle.Empty;

				Control container = this.DockWithinContainer;
				Rectangle displayRect = container.DisplayRectangle;

				// -1 marks a side that no visible docked control has set yet. Controls with Fill
				// or None docking, and hidden controls, are ignored.
				int x = -1, y = -1, right = -1, bottom = -1;
				foreach (Control control in container.Controls)
				{
					if (control.Visible)
					{
						switch (control.Dock)
						{
							// The innermost edge wins on each side. For example, left-docked
							// controls ending at x=80 and x=120 give x=120, and right-docked
							// controls starting at 600 and 560 give right=560.
							case DockStyle.Left:
								if (x == -1 || control.Right > x)
									x = control.Right;
								break;
							case DockStyle.Right:
								if (right == -1 || control.Left < right)
									right = control.Left;
								break;
							case DockStyle.Top:
								if (y == -1 || control.Bottom > y)
									y = control.Bottom;
								break;
							case DockStyle.Bottom:
								if (bottom == -1 || control.Top < bottom)
									bottom = control.Top;
								break;
						}
					}
				}

				// A side with no docked control falls back to the matching edge of
				// DisplayRectangle. With only a top bar ending at 50 in a 0,0-800,600 display
				// area, the result is 0,50-800,600.
				if (-1 == x)
					x = displayRect.Left;
				if (-1 == right)
					right = displayRect.Right;
				if (-1 == y)
					y = displayRect.Top;
				if (-1 == bottom)
					bottom = displayRect.Bottom;

				return Rectangle.FromLTRB(x, y, right, bottom);
			}
		}

		#endregion InnerDockedControlsBounds

		#region ToolbarCloseButtonToolTipText
		internal string ToolbarCloseButtonToolTipText
		{
			get
			{
				return SR.GetString("ToolbarCloseButtonToolTip");
			}
		}
		#endregion ToolbarCloseButtonToolTipText

		#region QuickCustomizeToolTipText
		/// <summary>
		/// The tooltip text for the quick-customize button depends on style: Office2000 gets its
		/// own resource string, and every other style shares the XP string.
		/// </summary>
		internal string QuickCustomizeToolTipText
		{
			get
			{
				if (this.Style == ToolbarStyle.Office2000)
					return SR.GetString("QuickCustomizeToolTip2000");

				return SR.GetString("QuickCustomizeToolTipXP");
			}
		}
		#endregion QuickCustomizeToolTipText

		#region RestoreWindowBitmap
		internal Image RestoreWindowBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow);
			}
		}
		#endregion RestoreWindowBitmap

		#region MaximizeWindowBitmap
		internal Image MaximizeWindowBitmap
		{
			get
			{
				return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow);
			}
		}
		#endregion MaximizeWindowBitmap

		#region MinimizeWindowBitmap
		internal Image MinimizeWindowBitmap
		{
			get 
			{
				return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow);
			}
		}
		#endregion MinimizeWindowBitmap

		#endregion Floating Toolbars and Windows

		#region Customizing and Dropdown Tools

		#region DropdownCloseupManager
		/// <summary>
		/// Each of the following helpers is created on the first get and then reused for the life
		/// of the manager.
		/// </summary>
		internal DropdownCloseupManager DropdownCloseupManager
		{
			get
			{
				if ( this.dropdownCloseupManager == null )
					this.dropdownCloseupManager = new DropdownCloseupManager( this );

				return this.dropdownCloseupManager;
			}
		}
		#endregion DropdownCloseupManager

		#region EmbeddableEditorOwner
		internal EmbeddableEditorOwnerBase EmbeddableEditorOwner
		{
			get
			{
				if ( this.editorOwner == null )
					this.editorOwner = new EditorOwner( this );

				return this.editorOwner;
			}
		}
		#endregion EmbeddableEditorOwner

		#region FontEditor
		/// <summary>
		/// The font name editor gets the editor events hooked, and ShowFontNamesInFont copied, only
		/// when it is created. A later change to that property is not pushed to the cached editor
		/// from this getter.
		/// </summary>
		internal FontNameEditor FontEditor
		{
			get
			{
				if ( this.fontEditor == null )
				{
					this.fontEditor = new FontNameEditor();
					this.HookEditorEvents( this.fontEditor );
					this.fontEditor.ShowFontNamesInFont = this.ShowFontNamesInFont;
				}

				return this.fontEditor;
			}
		}
		#endregion FontEditor

		#region HideNonRecentlyUsedItems
		/// <summary>
		/// AlwaysShowFullMenus or an active customize session force this to false, while the stored
		/// flag stays as it was. The setter always writes the field, so the stored value shows
		/// again once both conditions clear.
		/// </summary>
		internal bool HideNonRecentlyUsedItems
		{
			get
			{
				if ( this.AlwaysShowFullMenus || this.Customizing )
					return false;

				return this.hideNonRecentlyUsedItems;
			}
			set
			{
                this.hideNonRecentlyUsedItems = value;
			}
		}
		#endregion HideNonRecentlyUsedItems

		#region PopupManager
		/// <summary>
		/// A merged MDI child returns its parent's popup manager, so popups from parent and child
		/// are handled by one instance. An unmerged manager creates its own.
		/// </summary>
		internal PopupManager PopupManager
		{
			get
			{
				// If we are an MDI child then pass the popup buck to the MDI parent
				if ( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.PopupManager;
                
				if ( this.popupManager == null )
					this.popupManager = new PopupManager( this );

				return this.popupManager;
			}
		}
		#endregion PopupManager

		#region PopupControls

		internal ArrayList PopupControls
		{
			get
			{
				if ( this.popupControls == null )
					this.popupControls = new ArrayList( 5 );

				return this.popupControls;
			}
		}
		#endregion PopupControls

		#region TextEditor
		internal EditorWithText TextEditor
		{
			get
			{
				if ( this.textEditor == null )
				{
					this.textEditor = new EditorWithText();
					this.HookEditorEvents( this.textEditor );
				}

				return this.textEditor;
			}
		}
		#endregion TextEditor

		#region ToolbarListMenuAgent
		internal ToolbarListMenuAgent ToolbarListMenuAgent
		{
			get
			{
				if ( this.toolbarListMenuAgent == null )
					this.toolbarListMenuAgent = new ToolbarListMenuAgent( this );

				return this.toolbarListMenuAgent;
			}
		}
		#endregion ToolbarListMenuAgent

		#region ToolBeingCustomized
		internal ToolBase ToolBeingCustomized
		{
			get
			{
				return this.toolBeingCustomized;
			}
			// The old tool and the new tool are both invalidated so that the highlight moves from
			// one to the other. Either may be null or have no UI element, in which case that tool
			// is skipped.
			set
			{
				// Damage the old and the new tool
				ToolBase oldTool = this.toolBeingCustomized;
				this.toolBeingCustomized = value;
				if ( this.toolBeingCustomized != null && this.toolBeingCustomized.UIElement != null )
					this.toolBeingCustomized.UIElement.Invalidate( false );

				if ( oldTool != null && oldTool.UIElement != null )
					oldTool.UIElement.Invalidate( false );

				// Tell the dialog that a new selectable tool is being highlighted.
				if ( this.customizeDialog != null )
					this.customizeDialog.OnNewCustomizeToolSelected( value, Control.MousePosition );
			}
		}
		#endregion ToolBeingCustomized

		#region ToolbarToolWithFocus
		/// <summary>
		/// Walks up the chain of owning menus from the focused tool and returns the first tool that
		/// sits on a toolbar. If the walk reaches a tool that is owned by neither a toolbar nor a
		/// menu, it returns null.
		/// </summary>
		internal ToolBase ToolbarToolWithFocus
		{
			get
			{
				ToolBase bottom;

				// Go to the bottom of the tool hierarchy attached to a toolbar, not a menu.
				for ( bottom = this.ToolWithFocus; bottom != null; bottom = bottom.OwningMenuInternal )
				{
					if ( bottom.OwnerIsToolbarInternal )
						return bottom;
					if ( bottom.OwnerIsMenuInternal == false )
						return null;
				}
				return null;
			}
		}
		#endregion ToolbarToolWithFocus

		#region ToolBeingDragged
		internal ToolBase ToolBeingDragged
		{
			get
			{
				return this.toolBeingDragged;
			}
		}
		#endregion ToolBeingDragged

		#region ToolbarBeingDragged
		internal UltraToolbar ToolbarBeingDragged
		{
			get
			{
				return this.toolbarBeingDragged;
			}
		}
		#endregion ToolbarBeingDragged

		#region ToolBeingEdited
		/// <summary>
		/// A merged MDI child reports the parent's edited tool, so edit state is read from one
		/// place.
		/// </summary>
		internal ToolBase ToolBeingEdited
		{
			get
			{
				// If we are an MDI child then pass the buck up to our MDI parent
				if ( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.ToolBeingEdited;

				return this.toolBeingEdited;
			}
		}
		#endregion ToolBeingEdited

		#region ToolBeingResized
		internal ToolBase ToolBeingResized
		{
			get
			{
				return this.toolBeingResized;
			}
		}
		#endregion ToolBeingResized

		#region ToolbarWithCapture
		/// <summary>
		/// Gets reference to the captured toolbar
		/// </summary>
		internal UltraToolbar ToolbarWithCapture
		{
			get
			{
				// This reads the field, not the MdiParentManager property. Any child that has a
				// parent manager delegates both the get and the set, whether or not it is merged.
				if ( this.mdiParentManager != null ) // If we are a mdi child then alway get and set the captured toolbar on the mdi parent
					return this.mdiParentManager.ToolbarWithCapture;

				return this.toolbarWithCapture;
			}
			set
			{
				if ( this.mdiParentManager != null )
				{
					// If we are a mdi child then alway get and set the captured toolbar on the mdi parent
					this.mdiParentManager.ToolbarWithCapture = value;
					return;
				}

				// Releasing capture is ignored while AllowToolbarCaptureRelease is false, so the
				// current toolbar keeps capture.
				if ( value == null && this.AllowToolbarCaptureRelease == false )
					return;

				UltraToolbar oldValue = this.toolbarWithCapture;

				// Before capture is released, the old toolbar's open submenus are closed and its
				// animation flag is set. Recently-used filtering is also switched back on for the
				// next menu that opens.
				if ( value == null )
				{
					// JM 12-09-02 Codepass 2002 Vol. 4 - Set the animation flaf for the toolbarWithCapture.  Need this for
					// when we are hovering over a subtool but have nullified the capture toolbar.
					this.HideNonRecentlyUsedItems = true;

					if ( this.toolbarWithCapture != null )
					{
						this.toolbarWithCapture.IsMenuAnimationActive = true;
						
                        // CDS 3/27/09 TFS15847 - Pass in null as the toolDropdownOpening since that
                        // parameter is no longer used here.
                        //
                        this.toolbarWithCapture.CloseOpenSubmenuTools( null );
					}
				}
				else
				{
					// A toolbar with non-null RootToolbars is not accepted as the capture holder.
					// The setter returns without changing any state.
					if ( value.RootToolbars != null )
						return;
				}
                
				this.toolbarWithCapture = value;

				// A toolbar that gains capture has auto drop-down mode turned off.
				if ( this.toolbarWithCapture != null )
					this.toolbarWithCapture.AutoDropDownMode = false;


				// SJS 12/17/01 - Move this code below assignment.  The drop down event handlers may
				// have a condition to test whether the Manager's ToolbarWithCapture property is set
				// or null - if not set yet, there will be a constant loop between old and new toolbars.
				//
				if ( this.toolbarWithCapture != oldValue )
				{
					if ( oldValue != null && oldValue.DockArea != null )
						oldValue.DockArea.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.SystemMenuEnd, -1 );

					if ( this.toolbarWithCapture != null && this.toolbarWithCapture.DockArea != null )
						this.toolbarWithCapture.DockArea.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.SystemMenuStart, -1 );
				}			
			}
		}
		#endregion ToolbarWithCapture

		#region ToolWithFocus
		/// <summary>
		/// A tool in edit mode counts as focused even when no toolbar has capture. Otherwise the
		/// active tool counts only while this manager's own capture field is set.
		/// </summary>
		internal ToolBase ToolWithFocus
		{
			get
			{
				if ( this.toolBeingEdited != null )
					return this.toolBeingEdited;

				if ( this.toolbarWithCapture == null )
					return null;

				return this.activeTool;
			}
		}
		#endregion ToolWithFocus

		#region SystemMenu
		/// <summary>
		/// There is no system menu while customizing, when there is no active MDI child form, or
		/// when that form shows no control box and no minimize or maximize box.
		/// </summary>
		internal SystemMenuTool SystemMenu
		{
			get
			{
				if ( this.Customizing )
					return null;

				Form f = this.ActiveMdiChildForm;

				if ( f == null || 
					( f.ControlBox == false && f.MinimizeBox == false && f.MaximizeBox == false ) )
					return null;

				return this.systemMenu;
			}
		}
		#endregion SystemMenu

		#endregion Customizing and Dropdown Tools

		#region Design-Time and Serialization Support

		#region DesignModeBeginInitCalled

		/// <summary>
		/// Setting this a second time has no effect, so the inheritance marking below runs once, on
		/// the first set. Every toolbar, tool and option set already present at that point is
		/// marked as inherited.
		/// </summary>
		internal bool DesignModeBeginInitCalled
		{
			get
			{
				return this.designModeBeginInitCalled;
			}
			set
			{
				// Only do something the first time this is set
				if ( this.designModeBeginInitCalled == true )
					return;

				this.designModeBeginInitCalled = true;

				// Check to see if any of our toolbars are inherited
				//
				if ( this.toolbars != null && this.toolbars.Count > 0 )
				{
					this.hasInheritedToolbars = true;

					foreach( UltraToolbar ultraToolbar in this.toolbars )
					{
						ultraToolbar.Inherited = true;

						// Dock floating toolbars so they don't float into other 
						// parent's when new instances are created
						//
						if ( ultraToolbar.DockedPosition == DockedPosition.Floating )
							this.RemoveToolbarFromDockArea( ultraToolbar );
					}
				}

				// Check to see if any of our tools are inherited
				//
				if ( this.tools != null && this.tools.Count > 0 )
				{
					this.hasInheritedTools = true;

					foreach( ToolBase tool in this.tools )
						tool.Inherited = true;
				}

				// Check to see if any of our option sets are inherited
				//
				if ( this.optionSets != null && this.optionSets.Count > 0 )
				{
					this.hasInheritedOptionSets = true;

					foreach( OptionSet optionSet in this.optionSets )
						optionSet.Inherited = true;
				}

                if (this.dockWithinContainer != null)
                {
                    // We need to know if the dockWithinContainer was set on
                    // an ancestor form because if so all child objects like
                    // tools and toolbars need to be marked as inherited since
                    // we don't serialize their dock or dock manager properties
                    this.containerSetOnAncestorForm = true;
                }
			}
		}

		#endregion DesignModeBeginInitCalled

		#region DesignerEventService

		internal IDesignerEventService DesignerEventService
		{
			get
			{
				return this.GetService( typeof( IDesignerEventService ) ) as IDesignerEventService;
			}
		}
		#endregion DesignerEventService

		#region IsInherited

		/// <summary>
		/// True only when the inheritance service reports exactly InheritanceAttribute.Inherited.
		/// InheritedReadOnly is a different attribute value, so it is not equal and yields false,
		/// as does a missing service.
		/// </summary>
		internal bool IsInherited
		{
			get
			{
				IInheritanceService inheritanceService = this.GetService( typeof( IInheritanceService ) ) as IInheritanceService;

				if ( inheritanceService != null )
				{
					InheritanceAttribute attr = inheritanceService.GetInheritanceAttribute( this );

					if ( attr != null && attr.Equals( InheritanceAttribute.Inherited ) )
						return true;
				}

				return false;
			}
		}
		#endregion IsInherited 

		#region Initialized
		internal bool Initialized
		{
			get
			{
				return !this.initializing;
			}
		}
		#endregion Initialized

		#region Initializing
		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}
		#endregion Initializing

		#region Loading
		internal bool Loading
		{
			get
			{
				return this.loading;
			}
		}
		#endregion Loading

		#region IsCustomizerToolbarManager
		internal bool IsCustomizerToolbarManager
		{
			get
			{
				return this.isCustomizerToolbarManager;
			}
			set
			{
				this.isCustomizerToolbarManager = value;
			}
		}
		#endregion IsCustomizerToolbarManager

		#region SettingsSequence
		internal int SettingsSequence
		{
			get
			{
				return this.settingsSequence;
			}
		}
		#endregion SettingsSequence

		#region Settings

		/// <summary>
		/// The settings object is built on first access with the current settingsKey. A key changed
		/// after that point is not picked up by this getter.
		/// </summary>
		internal UltraToolbarsManagerApplicationSettings Settings
		{
			get
			{
				if ( this.settings == null )
					this.settings = new UltraToolbarsManagerApplicationSettings( this, this.settingsKey );
				return this.settings;
			}
		}

		#endregion Settings 

		#endregion Design-Time and Serialization Support

		#region MDI Support

		#region IsMergingMdiChild
		internal bool IsMergingMdiChild
		{
			get
			{
				return this.isMergingMdiChild;
			}
		}
		#endregion IsMergingMdiChild 

		#region IsMdiMerged
		/// <summary>
		/// The manager counts as merged when its own MdiMergeable matches the other side's. A child
		/// compares with its parent. A parent compares with its active child's manager, and is
		/// never merged when no child manager is active.
		/// </summary>
		internal bool IsMdiMerged
		{
			get
			{
				if ( this.mdiParentManager != null )
					return this.mdiParentManager.MdiMergeable == this.mdiMergeable;

				return this.activeMdiChildManager != null && this.activeMdiChildManager.MdiMergeable == this.mdiMergeable;
			}
		}
		#endregion IsMdiMerged 

		#region IsTabbedMdi

		/// <summary>
		/// A child asks its parent. A parent answers true only if its form is an MDI container and
		/// a tabbed MDI manager is attached to that form and enabled.
		/// </summary>
		internal bool IsTabbedMdi
		{
			get
			{
				if ( this.mdiParentManager != null )
					return this.mdiParentManager.IsTabbedMdi;

				Form form = this.FindForm();
				if ( form == null ||
					form.IsMdiContainer == false )
					return false;

				ITabbedMdiManager manager = Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager( form );

				return manager != null && manager.Enabled;
			}
		}
		#endregion IsTabbedMdi

		#region NewMdiChildInitializing
		internal UltraToolbarsManager NewMdiChildInitializing
		{
			get
			{
				return this.newMdiChildInitializing;
			}
		}
		#endregion NewMdiChildInitializing

		#endregion MDI Support

		#region Appearance Related

		#region MenuAnimationEnabled

		internal bool MenuAnimationEnabled
		{
			get { return this.menuAnimationEnabled; }
			set { this.menuAnimationEnabled = value; }
		}
		#endregion MenuAnimationEnabled

		#region MenuExpandButton2003
		/// <summary>
		/// Bitmap for the Office 2003 menu expand button. It is drawn once at the size given by
		/// Metrics and then cached.
		/// </summary>
		internal Image MenuExpandButton2003
		{
			get
			{
				if ( this.menuExpandButton2003 == null )
				{
					Size size = this.Metrics.MenuExpandButton2003Size;

					Bitmap image = new Bitmap( size.Width, size.Height );

					Graphics g = Graphics.FromImage( image );

					Rectangle bounds = new Rectangle( new Point( 0, 0 ), size );
		
					// The gradient ellipse has the diagonal of the button as its diameter, plus 2,
					// so the ellipse covers the rectangle's corners. For a 16x16 button the
					// diagonal is about 22.6, so rounded is 24, the bounds are inflated by 4 on
					// each side, and the ellipse becomes 24x24 around the button.
					double hypotenuse = Math.Sqrt( (double)bounds.Width * (double)bounds.Width + 
						(double)bounds.Height * (double)bounds.Height );

					int rounded = (int)hypotenuse + 2;

					Rectangle ellipseStartBounds = bounds;
					ellipseStartBounds.Inflate( ( rounded - bounds.Width ) / 2, ( rounded - bounds.Height ) / 2 );
	
					GraphicsPath path = new GraphicsPath();
					path.AddEllipse( ellipseStartBounds );
	
					PathGradientBrush brush = new PathGradientBrush( path );

					brush.CenterColor = MSColors.MenuExpandButtonGradientLight;
					brush.SurroundColors = new Color[]{ MSColors.MenuExpandButtonGradientDark };

					Point center = new Point( 
						bounds.Left + bounds.Width / 2,
						bounds.Top + bounds.Height / 2 );

					// The bright center of the gradient is moved up and left by a quarter of the
					// size. For 16x16 the center moves from (8,8) to (4,4).
					center.Offset( -( bounds.Width / 2 / 2 ), -( bounds.Height / 2 / 2 ) );

					brush.CenterPoint = center;

					SmoothingMode mode = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.FillEllipse( brush, bounds );
					g.SmoothingMode = mode;

					brush.Dispose();
					path.Dispose();

					// Draws two downward chevrons at fixed pixel positions: the first from (6,5)
					// to (8,7) to (10,5), the second 4 pixels lower. Each line is drawn again one
					// pixel down, so every chevron is two pixels thick.
					Point topArrow = new Point( 6, 5 );
					for ( int loop = 0; loop < 2; loop++ )
					{
						Point l1Start = topArrow;
						Point l1End = topArrow;
						l1End.Offset( 2, 2 );

						Point l2End = topArrow;
						l2End.Offset( 4, 0 );

						g.DrawLine( Pens.Black, l1Start, l1End );
						g.DrawLine( Pens.Black, l1End, l2End );

						l1Start.Offset( 0, 1 );
						l1End.Offset( 0, 1 );
						l2End.Offset( 0, 1 );

						g.DrawLine( Pens.Black, l1Start, l1End );
						g.DrawLine( Pens.Black, l1End, l2End );

						topArrow.Offset( 0, 4 );
					}

					g.Dispose();

					this.menuExpandButton2003 = image;
				}

				return this.menuExpandButton2003;
			}
		}
		#endregion MenuExpandButton2003 

		#region LeftButtonDownOnMenuItem
		internal bool LeftButtonDownOnMenuItem
		{
			get
			{
				return this.leftButtonDownOnMenuItem;
			}
			set
			{
				this.leftButtonDownOnMenuItem = value;
			}
		}
		#endregion LeftButtonDownOnMenuItem

		#region MenuFont
		internal Font MenuFont
		{
			get
			{
				// The system menu font is read once and cached. Later changes to system settings
				// are not seen by this getter.
				if ( this.menuFont == null )
					this.menuFont = SystemInformation.MenuFont;

				return this.menuFont;
			}
		}
		#endregion MenuFont

		#region Metrics
		internal PopupMenuMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new PopupMenuMetrics( this );

				return this.metrics;
			}
		}
		#endregion Metrics

		#endregion Appearance Related

		#region RightAlignedMenusResolved

		internal bool RightAlignedMenusResolved
		{
			get
			{
				// Default falls back to the system's right-aligned menu setting.
				switch ( this.rightAlignedMenus )
				{
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.True:
						return true;
					default:
						return SystemInformation.RightAlignedMenus;
				}
			}
		}

		#endregion RightAlignedMenusResolved 

		#region DrawInsertionPointAtFarEnd
		/// <summary>
		/// False unless a tool drag is in progress. During a drag, the value comes from the current
		/// drag point information.
		/// </summary>
		internal bool DrawInsertionPointAtFarEnd
		{
			get
			{
				if ( !this.IsToolBeingDragged() )
					return false;

				return this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;
			}
		}
		#endregion DrawInsertionPointAtFarEnd

		#region FormMainMenu
		/// <summary>
		/// Returns the first MainMenu found among the container's components. Any exception during
		/// the scan, such as the one thrown when there is no container, yields null.
		/// </summary>
		internal System.Windows.Forms.MainMenu FormMainMenu
		{
			get
			{
				try
				{
					foreach ( object component in this.Container.Components )
					{
						System.Windows.Forms.MainMenu mainMenu = component as System.Windows.Forms.MainMenu;
						if ( mainMenu != null )
							return mainMenu;
					}
				}
				catch
				{
					return null;
				}

				return null;
			}
		}
		#endregion FormMainMenu

		#region MainMenuBar
		internal UltraToolbar MainMenuBar
		{
			get
			{
				foreach ( UltraToolbar curToolbar in this.Toolbars )
				{
					if ( curToolbar.IsMainMenuBar == true )
						return curToolbar;
				}
				return null;
			}
		}
		#endregion MainMenuBar 

		#region FormToolbarControls
		/// <summary>
		/// Collects the ToolBar controls found under the form's controls. It returns null when
		/// there is no form, none are found, or an exception is thrown, and never returns an empty
		/// array.
		/// </summary>
		internal System.Windows.Forms.ToolBar[] FormToolbarControls
		{
			get
			{
				try
				{
					Form form = this.FindForm();
					if ( form == null )
						return null;

					ArrayList toolbarControls = new ArrayList( 5 );
					GetToolbarControls( toolbarControls, form.Controls );

					if ( toolbarControls.Count > 0 )
						return toolbarControls.ToArray( typeof( System.Windows.Forms.ToolBar ) ) as System.Windows.Forms.ToolBar[];
				}
				catch
				{
					return null;
				}

				return null;
			}
		}
		#endregion FormToolbarControls

		#region IsInEditMode

		internal bool IsInEditMode
		{
			get
			{
				return null != this.ActiveTool && null != this.ActiveTool.Editor && this.ActiveTool.Editor.IsInEditMode;
			}
		}

		#endregion IsInEditMode

		#region ImmediateToolTipDisplayMode
		internal bool ImmediateToolTipDisplayMode
		{
			get
			{
				return this.immediateToolTipDisplayMode;
			}
			// Setting false does not clear the flag right away: it starts the delay timer with a
			// 10 ms interval and leaves the change to the timer's tick handler. Setting true takes
			// effect at once and shows the active tool's tooltip immediately.
			set
			{
				if ( value == false )
				{
					this.ToolTipDisplayModeDelayTimer.Interval = 10;
					this.ToolTipDisplayModeDelayTimer.Enabled = true;
				}
				else
				{
					this.immediateToolTipDisplayMode = value;
					if ( this.ActiveTool != null )
						this.ActiveTool.DisplayToolTip();
				}
			}
		}
		#endregion ImmediateToolTipDisplayMode 

		#region ToolTipDisplayModeDelayTimer
		private System.Windows.Forms.Timer ToolTipDisplayModeDelayTimer
		{
			get
			{
				if ( this.toolTipDisplayModeDelayTimer == null )
				{
					this.toolTipDisplayModeDelayTimer = Infragistics.Win.Utilities.CreateTimer();
					this.toolTipDisplayModeDelayTimer.Enabled = false;
					this.toolTipDisplayModeDelayTimer.Tick += new EventHandler( this.ToolTipDisplayModeDelayTimerExpired );
				}

				return this.toolTipDisplayModeDelayTimer;
			}
		}
		#endregion ToolTipDisplayModeDelayTimer

		#region ToolTip
		/// <summary>
		/// The tooltip is bound to the DockWithinContainer that is current at first access.
		/// </summary>
		internal ToolTip ToolTip
		{
			get
			{
				if ( this.toolTip == null )
					this.toolTip = new ToolTip( this.DockWithinContainer );

				return this.toolTip;
			}
		}
		#endregion ToolTip

		#region ShowToolTipsResolved
		internal bool ShowToolTipsResolved
		{
			get
			{
				// Tooltips are never shown at design time, whatever ShowToolTips is set to.
				return this.ShowToolTips && !this.IsDesignMode;
			}
		}
		#endregion ShowToolTipsResolved

		#region ToolTypes
		/// <summary>
		/// Static table shared by every manager instance, created on first use.
		/// </summary>
		internal static Hashtable ToolTypes
		{
			get
			{
				if ( UltraToolbarsManager.toolTypes == null )
					UltraToolbarsManager.toolTypes = new Hashtable( 15 );

				return UltraToolbarsManager.toolTypes;
			}
		}
		#endregion ToolTypes 

		#region NoneLiteral
		internal static string NoneLiteral
		{
			get
			{
				// Falls back to "(none)" when the resource is missing or empty.
				string text = SR.GetString( "NoneLiteral" );
				if ( text != null && text.Length > 0 )
					return text;

				return "(none)";
			}
		}
		#endregion NoneLiteral

		#region CachedToolsList
		/// <summary>
		/// Sorted snapshot of Tools, rebuilt only when the collection's Version differs from the
		/// version seen at the last build. Callers share the returned list until the next rebuild.
		/// </summary>
		internal ArrayList CachedToolsList
		{
			get
			{
				if ( this.cachedToolsVersion != this.Tools.Version )
				{
					this.cachedTools = new ArrayList( this.Tools.Count );
					foreach ( ToolBase tool in this.Tools )
						this.cachedTools.Add( tool );

					this.cachedTools.Sort( new ToolListComparer() );

					this.cachedToolsVersion = this.Tools.Version;
				}

				return this.cachedTools;
			}
		}
		#endregion CachedToolsList

		#region ContextMenuUltras
		private Hashtable ContextMenuUltras
		{
			get
			{
				if ( this.contextMenuUltras == null )
					this.contextMenuUltras = new Hashtable();

				return this.contextMenuUltras;
			}
		}
		#endregion ContextMenuUltras

		#region ToolbarPagerControlList
		private Hashtable ToolbarPagerControlList
		{
			get
			{
				if ( this.toolbarPagerControlsList == null )
					this.toolbarPagerControlsList = new Hashtable( 10 );

				return this.toolbarPagerControlsList;
			}
		}
		#endregion ToolbarPagerControlList

		#region QuickToolCustomizer
		private QuickToolCustomizer QuickToolCustomizer
		{
			get
			{
				if ( this.quickToolCustomizer == null )
					this.quickToolCustomizer = new QuickToolCustomizer();

				return this.quickToolCustomizer;
			}
		}
		#endregion QuickToolCustomizer 

		#region MSColors
		/// <summary>
		/// Any manager with a parent manager uses the parent's table, merged or not. Only
		/// Office2003 and VisualStudio2005 have a table, and every other style gets null. Other
		/// getters use a null table to mean no style-specific colors apply.
		/// </summary>
		internal MicrosoftColorTable MSColors
		{
			get
			{
				if ( this.MdiParentManager != null )
					return this.MdiParentManager.MSColors;

				if ( this.Style == ToolbarStyle.Office2003 )
					return Office2003ColorTable.Colors;

                if (this.Style == ToolbarStyle.VisualStudio2005)
                    return VisualStudio2005ColorTable.Colors;

				return null;
			}
		}
		#endregion MSColors 

		#region ThemesActive
		internal bool ThemesActive
		{
			get
			{
				// All four conditions must hold: theme support is enabled on the manager, the OS
				// supports themes, a theme is active, and application controls are themed.
				return this.SupportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;
			}
		}
		#endregion ThemesActive 

		#region GradientBlend

		internal Blend GradientBlend
		{
			get
			{
				// Exists only for VisualStudio2005 with themes active, and is null otherwise. The
				// blend stays low through the middle: a position of 0.5 gives 0.1 and 0.6 gives
				// 0.35, and full strength is reached at 0.95.
				if ( this.Style == ToolbarStyle.VisualStudio2005 && 
					this.ThemesActive )
				{
					if ( this.gradientBlend == null )
					{
						this.gradientBlend = new Blend();
						
						this.gradientBlend.Factors = new float[]{ 0, .1F, .35F, 1, 1 };
						this.gradientBlend.Positions = new float[]{ 0, .5F, .6F, .95F, 1 };
					}

					return this.gradientBlend;
				}
					
				return null;
			}
		}
		#endregion GradientBlend

		#region CheckColumnGradientBlend

		internal Blend CheckColumnGradientBlend
		{
			get
			{
				// Exists only when a color table applies. The gradient rises to full strength by
				// position 0.49 and stays there for the rest of the column.
				if ( this.MSColors != null )
				{
					if ( this.checkColumnGradientBlend == null )
					{
						this.checkColumnGradientBlend = new Blend();
						

						this.checkColumnGradientBlend.Factors = new float[]{ 0, .1F, 1, 1 };
						this.checkColumnGradientBlend.Positions = new float[]{ 0, .29F, .49F, 1 };
					}

					return this.checkColumnGradientBlend;
				}
					
				return null;
			}
		}
		#endregion CheckColumnGradientBlend 

		#region UseLargeImagesOnMenuResolved

		internal bool UseLargeImagesOnMenuResolved
		{
			get
			{
				// A merged MDI child uses its parent's image-size settings for menus and toolbars,
				// so merged tools show images at one size.
				if ( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.UseLargeImagesOnMenuResolved;

				return this.UseLargeImagesOnMenu;
			}
		}

		#endregion UseLargeImagesOnMenuResolved 

		#region UseLargeImagesOnToolbarResolved

		internal bool UseLargeImagesOnToolbarResolved
		{
			get
			{
				if ( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.UseLargeImagesOnToolbarResolved;

				return this.UseLargeImagesOnToolbar;
			}
		}

		#endregion UseLargeImagesOnToolbarResolved 

		#region IsXpOr2003OrVS2005Style

		internal bool IsXpOr2003OrVS2005Style
		{
			get
			{
				return this.Style == ToolbarStyle.OfficeXP || 
					this.Style == ToolbarStyle.Office2003 ||
					this.Style == ToolbarStyle.VisualStudio2005;
			}
		}

		#endregion IsXpOr2003OrVS2005Style

		#region HideToolbarsResolved
		internal bool HideToolbarsResolved
		{
			get
			{
				// At design time the HideToolbars property is returned as set. At run time
				// toolbars are hidden only when the manager docks directly in its own form, that
				// form is an MDI child, and its toolbars are merged into the parent's.
				if ( this.DesignMode )
					return this.HideToolbars;

				Form parentForm = this.FindForm();
				if ( parentForm != null && parentForm == this.DockWithinContainer )
				{
					if ( parentForm.MdiParent != null && this.MdiParentManager != null && this.IsMdiMerged )
						return true;

					return false;
				}

				return false;
			}
		}
		#endregion HideToolbarsResolved 

		#region ProcessingSysCommand
		internal bool ProcessingSysCommand
		{
			get
			{
				return this.processingSysCommand;
			}
			set
			{
				this.processingSysCommand = value;
			}
		}
		#endregion ProcessingSysCommand 

		#region LastActiveTaskPane

		internal UltraTaskPaneToolbar LastActiveTaskPane
		{
			get
			{
				return this.lastActiveTaskPane;
			}
			set
			{
				// The previous pane is invalidated before the field changes, so its active look is
				// cleared. The new pane is redrawn only while the form is active.
				this.InvalidateActiveTaskPaneToolbar();

				this.lastActiveTaskPane = value;

				if ( this.lastActiveTaskPane != null && this.IsFormActive )
					this.InvalidateActiveTaskPaneToolbar();
			}
		}
		#endregion LastActiveTaskPane 
    }
	#endregion UltraToolbarsManager
}
