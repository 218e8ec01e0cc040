/*
 * Models tools by key, along with the collection that holds them for a toolbars manager. Adding a
 * tool to a ToolsCollection gives it that collection's manager. Each insert, remove or clear bumps
 * a version number that the manager can compare with a cached copy. A tool counts as owned by a
 * toolbar until it is given an owning menu, and tools sort by key through ToolListComparer.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase
	public class ToolBase
	{
		private string key;
		private string toolTipText;
		private UltraToolbarsManager manager;
		private UIElement uiElement;
		private ToolBase owningMenu;
		private bool inherited;
		private EmbeddableEditorBase editor;

		public ToolBase( string key )
		{
			this.key = key;
		}

		#region Key
		public string Key
		{
			get { return this.key; }
		}
		#endregion Key

		#region ToolTipText
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}
		#endregion ToolTipText

		#region Manager
		internal UltraToolbarsManager Manager
		{
			get { return this.manager; }
			set { this.manager = value; }
		}
		#endregion Manager

		#region UIElement
		internal UIElement UIElement
		{
			get { return this.uiElement; }
			set { this.uiElement = value; }
		}
		#endregion UIElement

		#region OwningMenuInternal
		internal ToolBase OwningMenuInternal
		{
			get { return this.owningMenu; }
			set { this.owningMenu = value; }
		}
		#endregion OwningMenuInternal

		#region OwnerIsToolbarInternal
		/// <summary>
		/// Only the owning menu decides this, so this property and OwnerIsMenuInternal are always
		/// opposite.
		/// </summary>
		internal bool OwnerIsToolbarInternal
		{
			get { return this.owningMenu == null; }
		}
		#endregion OwnerIsToolbarInternal

		#region OwnerIsMenuInternal
		internal bool OwnerIsMenuInternal
		{
			get { return this.owningMenu != null; }
		}
		#endregion OwnerIsMenuInternal

		#region Inherited
		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}
		#endregion Inherited

		#region Editor
		internal EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set { this.editor = value; }
		}
		#endregion Editor

		#region DisplayToolTip
		internal void DisplayToolTip()
		{
			// Needs Manager to be set, which happens when the tool is added to a ToolsCollection;
			// before that, the null manager makes this line throw.
			this.manager.ToolTip.ToolTipText = this.toolTipText;
		}
		#endregion DisplayToolTip
	}
	#endregion ToolBase

	#region SystemMenuTool
	public class SystemMenuTool : ToolBase
	{
		public SystemMenuTool() : base( "SystemMenu" )
		{
		}
	}
	#endregion SystemMenuTool

	#region IToolsCollectionOwner
	public interface IToolsCollectionOwner
	{
	}
	#endregion IToolsCollectionOwner

	#region ToolsCollection
	public class ToolsCollection : CollectionBase
	{
		private UltraToolbarsManager manager;
		/// <summary>
		/// Starts at 0 and goes up by one on each insert, remove or clear; for example, it is 2
		/// after the example program adds Open and Exit.
		/// </summary>
		private int version;

		internal ToolsCollection( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		#region Version
		internal int Version
		{
			get { return this.version; }
		}
		#endregion Version

		#region Add
		public int Add( ToolBase tool )
		{
			// Going through List runs CollectionBase's checks and then OnInsertComplete. The
			// default OnValidate rejects a null tool with ArgumentNullException. Returns the new
			// index.
			return this.List.Add( tool );
		}
		#endregion Add

		#region OnInsertComplete
		protected override void OnInsertComplete( int index, object value )
		{
			( (ToolBase)value ).Manager = this.manager;
			this.version++;
		}
		#endregion OnInsertComplete

		#region OnRemoveComplete
		protected override void OnRemoveComplete( int index, object value )
		{
			this.version++;
		}
		#endregion OnRemoveComplete

		#region OnClearComplete
		protected override void OnClearComplete()
		{
			this.version++;
		}
		#endregion OnClearComplete
	}
	#endregion ToolsCollection

	#region ToolListComparer
	internal class ToolListComparer : IComparer
	{
		public int Compare( object x, object y )
		{
			// Orders tools by key in a culture-sensitive way, for example Exit before Open; a null
			// key sorts ahead of any string.
			return string.Compare( ( (ToolBase)x ).Key, ( (ToolBase)y ).Key );
		}
	}
	#endregion ToolListComparer

	#region OptionSet
	public class OptionSet
	{
		private bool inherited;

		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}
	}
	#endregion OptionSet
}
