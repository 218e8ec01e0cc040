// Stand-in for the tabbed MDI library's Infragistics.Win.UltraWinTabs namespace, written from the
// toolbars' calls. The tabbed MDI product hands each MDI parent and its manager in.
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	#region ITabbedMdiManager
	public interface ITabbedMdiManager
	{
		bool Enabled { get; }
	}
	#endregion ITabbedMdiManager

	#region MdiParentManager
	public class MdiParentManager
	{
		private static Hashtable tabbedMdiManagers = new Hashtable();

		public static void SetTabbedMdiManager( Form mdiParent, ITabbedMdiManager manager )
		{
			MdiParentManager.tabbedMdiManagers[ mdiParent ] = manager;
		}

		public static ITabbedMdiManager GetTabbedMdiManager( Form mdiParent )
		{
			return MdiParentManager.tabbedMdiManagers[ mdiParent ] as ITabbedMdiManager;
		}
	}
	#endregion MdiParentManager
}
