/*
 * Small helper types used by the toolbars manager. Most of them only keep a back-reference to the
 * manager they are built for. The customize dialog remembers the last tool selected, and the popup
 * metrics size the 2003 menu expand button from the manager's menu font. Each of the two style
 * color tables builds one shared light and dark gradient pair on first use. The settings class
 * binds application settings to an owning component under a key.
 */
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupManager
	internal class PopupManager
	{
		private UltraToolbarsManager manager;

		internal PopupManager( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}
	}
	#endregion PopupManager

	#region DropdownCloseupManager
	internal class DropdownCloseupManager
	{
		private UltraToolbarsManager manager;

		internal DropdownCloseupManager( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}
	}
	#endregion DropdownCloseupManager

	#region ToolbarListMenuAgent
	internal class ToolbarListMenuAgent
	{
		private UltraToolbarsManager manager;

		internal ToolbarListMenuAgent( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}
	}
	#endregion ToolbarListMenuAgent

	#region EditorOwner
	internal class EditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraToolbarsManager manager;

		internal EditorOwner( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}
	}
	#endregion EditorOwner

	#region FloatingToolbarWindowBase
	internal abstract class FloatingToolbarWindowBase : Form
	{
	}
	#endregion FloatingToolbarWindowBase

	#region CustomizeDialog
	internal class CustomizeDialog
	{
		private ToolBase selectedTool;

		/// <summary>
		/// Null until OnNewCustomizeToolSelected is first called; after that, it holds the tool
		/// from the latest call.
		/// </summary>
		internal ToolBase SelectedTool
		{
			get { return this.selectedTool; }
		}

		internal void OnNewCustomizeToolSelected( ToolBase tool, Point mousePosition )
		{
			this.selectedTool = tool;
		}
	}
	#endregion CustomizeDialog

	#region PopupMenuMetrics
	internal class PopupMenuMetrics
	{
		private UltraToolbarsManager manager;

		internal PopupMenuMetrics( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		// Square, as high as a line of the menu font plus the menu's border on either side.
		internal Size MenuExpandButton2003Size
		{
			get
			{
				// For a menu font 15 pixels high and a 3D border 2 pixels high, extent is 15 + 2 ×
				// 2 = 19, giving a 19 by 19 size; the font height is read again on each call.
				int extent = this.manager.MenuFont.Height + 2 * SystemInformation.Border3DSize.Height;
				return new Size( extent, extent );
			}
		}
	}
	#endregion PopupMenuMetrics

	#region MicrosoftColorTable
	/// <summary>
	/// Holds the two gradient colors of the menu expand button; the constructor fixes them and
	/// there are no setters.
	/// </summary>
	internal class MicrosoftColorTable
	{
		private Color menuExpandButtonGradientLight;
		private Color menuExpandButtonGradientDark;

		internal MicrosoftColorTable( Color menuExpandButtonGradientLight, Color menuExpandButtonGradientDark )
		{
			this.menuExpandButtonGradientLight = menuExpandButtonGradientLight;
			this.menuExpandButtonGradientDark = menuExpandButtonGradientDark;
		}

		internal Color MenuExpandButtonGradientLight
		{
			get { return this.menuExpandButtonGradientLight; }
		}

		internal Color MenuExpandButtonGradientDark
		{
			get { return this.menuExpandButtonGradientDark; }
		}
	}
	#endregion MicrosoftColorTable

	#region Office2003ColorTable
	internal class Office2003ColorTable
	{
		private static MicrosoftColorTable colors;

		internal static MicrosoftColorTable Colors
		{
			get
			{
				// Built on the first read; every later read, from any manager, gets this same
				// instance.
				if ( Office2003ColorTable.colors == null )
					Office2003ColorTable.colors = new MicrosoftColorTable( Color.FromArgb( 227, 239, 255 ), Color.FromArgb( 0, 45, 150 ) );

				return Office2003ColorTable.colors;
			}
		}
	}
	#endregion Office2003ColorTable

	#region VisualStudio2005ColorTable
	internal class VisualStudio2005ColorTable
	{
		private static MicrosoftColorTable colors;

		internal static MicrosoftColorTable Colors
		{
			get
			{
				// Unlike the Office 2003 table's fixed ARGB values, this pair comes from the
				// system color palette.
				if ( VisualStudio2005ColorTable.colors == null )
					VisualStudio2005ColorTable.colors = new MicrosoftColorTable( SystemColors.ControlLightLight, SystemColors.ControlDark );

				return VisualStudio2005ColorTable.colors;
			}
		}
	}
	#endregion VisualStudio2005ColorTable

	#region UltraToolbarsManagerApplicationSettings
	internal class UltraToolbarsManagerApplicationSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// The key passed to the base class keeps this owner's stored settings apart from those of
		/// other components of the same type.
		/// </summary>
		internal UltraToolbarsManagerApplicationSettings( IComponent owner, string settingsKey ) : base( owner, settingsKey )
		{
		}
	}
	#endregion UltraToolbarsManagerApplicationSettings
}

namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region QuickToolCustomizer
	internal class QuickToolCustomizer
	{
	}
	#endregion QuickToolCustomizer
}
