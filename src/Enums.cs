/*
 * Enumerations and a small struct shared by the toolbars manager and its helpers.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarStyle
	public enum ToolbarStyle
	{
		Office2000,
		OfficeXP,
		Office2003,
		VisualStudio2005
	}
	#endregion ToolbarStyle

	#region DockedPosition
	public enum DockedPosition
	{
		Top,
		Bottom,
		Left,
		Right,
		Floating
	}
	#endregion DockedPosition

	#region CachedBitmapIndex
	/// <summary>
	/// Each value's number indexes both the manager's bitmap cache and its caption button array, so
	/// this order must match that array.
	/// </summary>
	internal enum CachedBitmapIndex
	{
		CloseWindow,
		RestoreWindow,
		MaximizeWindow,
		MinimizeWindow
	}
	#endregion CachedBitmapIndex

	#region ToolDragPointInfo
	internal struct ToolDragPointInfo
	{
		internal bool DrawInsertionPointAtFarEnd;
	}
	#endregion ToolDragPointInfo
}
