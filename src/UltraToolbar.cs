/*
 * Holds the state of a single toolbar: its key, where it is docked, whether it is the main menu
 * bar, and transient menu state such as open submenu tools. The dock area is a Windows Forms
 * control that lets the manager raise accessibility notifications, which Control exposes only to
 * subclasses.
 */
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbar
	public class UltraToolbar
	{
		private string key;
		private bool inherited;
		/// <summary>
		/// Starts as Top, the enum's first value, until something sets it.
		/// </summary>
		private DockedPosition dockedPosition;
		private bool isMainMenuBar;
		private bool isMenuAnimationActive;
		private bool autoDropDownMode;
		private ArrayList rootToolbars;
		private UltraToolbarsDockArea dockArea;
		private ArrayList openSubmenuTools;

		public UltraToolbar( string key )
		{
			this.key = key;
		}

		#region Key
		public string Key
		{
			get { return this.key; }
		}
		#endregion Key

		#region Inherited
		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}
		#endregion Inherited

		#region DockedPosition
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set { this.dockedPosition = value; }
		}
		#endregion DockedPosition

		#region IsMainMenuBar
		public bool IsMainMenuBar
		{
			get { return this.isMainMenuBar; }
			set { this.isMainMenuBar = value; }
		}
		#endregion IsMainMenuBar

		#region IsMenuAnimationActive
		internal bool IsMenuAnimationActive
		{
			get { return this.isMenuAnimationActive; }
			set { this.isMenuAnimationActive = value; }
		}
		#endregion IsMenuAnimationActive

		#region AutoDropDownMode
		internal bool AutoDropDownMode
		{
			get { return this.autoDropDownMode; }
			set { this.autoDropDownMode = value; }
		}
		#endregion AutoDropDownMode

		#region RootToolbars
		/// <summary>
		/// Not created lazily, so unlike OpenSubmenuTools this can be null until something assigns
		/// it.
		/// </summary>
		internal ArrayList RootToolbars
		{
			get { return this.rootToolbars; }
			set { this.rootToolbars = value; }
		}
		#endregion RootToolbars

		#region DockArea
		internal UltraToolbarsDockArea DockArea
		{
			get { return this.dockArea; }
			set { this.dockArea = value; }
		}
		#endregion DockArea

		#region OpenSubmenuTools
		internal ArrayList OpenSubmenuTools
		{
			get
			{
				// Created on first read, so callers always get a list and never null.
				if ( this.openSubmenuTools == null )
					this.openSubmenuTools = new ArrayList();

				return this.openSubmenuTools;
			}
		}
		#endregion OpenSubmenuTools

		#region CloseOpenSubmenuTools
		internal void CloseOpenSubmenuTools( ToolBase toolDropdownOpening )
		{
			// Empties the list through the lazy getter, which works even before any list has been
			// created.
			this.OpenSubmenuTools.Clear();
		}
		#endregion CloseOpenSubmenuTools
	}
	#endregion UltraToolbar

	#region UltraTaskPaneToolbar
	public class UltraTaskPaneToolbar : UltraToolbar
	{
		public UltraTaskPaneToolbar( string key ) : base( key )
		{
		}
	}
	#endregion UltraTaskPaneToolbar

	#region UltraToolbarsDockArea
	public class UltraToolbarsDockArea : Control
	{
		/// <summary>
		/// AccessibilityNotifyClients is protected on Control, so this internal wrapper is how code
		/// outside the control raises the notification for a child ID.
		/// </summary>
		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			this.AccessibilityNotifyClients( accEvent, childID );
		}
	}
	#endregion UltraToolbarsDockArea
}
