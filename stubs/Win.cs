// Stand-in for the shared library's Infragistics.Win namespace, written from the toolbars' calls:
// only the members that the toolbars use, handed on to Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Infragistics.Win
{
	#region UltraComponentControlManagerBase
	public abstract class UltraComponentControlManagerBase : Component
	{
	}
	#endregion UltraComponentControlManagerBase

	#region IImageListProvider
	public interface IImageListProvider
	{
	}
	#endregion IImageListProvider

	#region IPopupItemProvider
	public interface IPopupItemProvider
	{
	}
	#endregion IPopupItemProvider

	#region AppearanceData
	public struct AppearanceData
	{
	}
	#endregion AppearanceData

	#region DefaultableBoolean
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}
	#endregion DefaultableBoolean

	#region Utilities
	public class Utilities
	{
		public static System.Windows.Forms.Timer CreateTimer()
		{
			return new System.Windows.Forms.Timer();
		}
	}
	#endregion Utilities

	#region XPThemes
	public class XPThemes
	{
		public static bool ThemesSupported
		{
			get { return VisualStyleInformation.IsSupportedByOS; }
		}

		public static bool IsThemeActive
		{
			get { return VisualStyleInformation.IsEnabledByUser; }
		}

		public static bool AppControlsThemeThemed
		{
			get { return Application.RenderWithVisualStyles; }
		}
	}
	#endregion XPThemes

	#region ToolTip
	public class ToolTip
	{
		private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		private Control control;

		public ToolTip( Control control )
		{
			this.control = control;
		}

		public string ToolTipText
		{
			get { return this.toolTip.GetToolTip( this.control ); }
			set { this.toolTip.SetToolTip( this.control, value ); }
		}
	}
	#endregion ToolTip

	#region UIElement
	public class UIElement
	{
		private Control control;
		private Rectangle rect;

		public UIElement( Control control, Rectangle rect )
		{
			this.control = control;
			this.rect = rect;
		}

		public void Invalidate( bool invalidateChildren )
		{
			this.control.Invalidate( this.rect, invalidateChildren );
		}
	}
	#endregion UIElement

	#region EmbeddableEditorOwnerBase
	public abstract class EmbeddableEditorOwnerBase
	{
	}
	#endregion EmbeddableEditorOwnerBase

	#region EmbeddableEditorBase
	public abstract class EmbeddableEditorBase
	{
		private bool isInEditMode;

		public event EventHandler AfterEnterEditMode;
		public event EventHandler AfterExitEditMode;

		public bool IsInEditMode
		{
			get { return this.isInEditMode; }
		}

		public void EnterEditMode()
		{
			this.isInEditMode = true;
			if ( this.AfterEnterEditMode != null )
				this.AfterEnterEditMode( this, EventArgs.Empty );
		}

		public void ExitEditMode()
		{
			this.isInEditMode = false;
			if ( this.AfterExitEditMode != null )
				this.AfterExitEditMode( this, EventArgs.Empty );
		}
	}
	#endregion EmbeddableEditorBase

	#region EditorWithText
	public class EditorWithText : EmbeddableEditorBase
	{
	}
	#endregion EditorWithText

	#region FontNameEditor
	public class FontNameEditor : EmbeddableEditorBase
	{
		private bool showFontNamesInFont;

		public bool ShowFontNamesInFont
		{
			get { return this.showFontNamesInFont; }
			set { this.showFontNamesInFont = value; }
		}
	}
	#endregion FontNameEditor
}
