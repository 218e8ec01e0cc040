using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

static class Helpers
{
	// Runs the message loop until the condition holds, for five seconds at most.
	internal static void Pump( Func<bool> done )
	{
		DateTime end = DateTime.Now.AddSeconds( 5 );
		while ( !done() && DateTime.Now < end )
		{
			Application.DoEvents();
			Thread.Sleep( 5 );
		}
	}

	// A shown MDI parent and child form, each with its own manager docked within it.
	internal static UltraToolbarsManager MdiChild( out UltraToolbarsManager parent, out Form parentForm )
	{
		parentForm = new Form { IsMdiContainer = true };
		parent = new UltraToolbarsManager { DockWithinContainer = parentForm };
		parentForm.Show();
		Form childForm = new Form { MdiParent = parentForm };
		UltraToolbarsManager child = new UltraToolbarsManager { DockWithinContainer = childForm };
		childForm.Show();
		Application.DoEvents();
		return child;
	}
}

// The designer's site: design mode, with an inheritance service that answers what the test sets.
class DesignSite : ISite, IInheritanceService
{
	internal InheritanceAttribute Inheritance = InheritanceAttribute.NotInherited;

	public IComponent Component { get { return null; } }
	public IContainer Container { get { return null; } }
	public bool DesignMode { get { return true; } }
	public string Name { get; set; }

	public object GetService( Type serviceType )
	{
		return serviceType == typeof( IInheritanceService ) ? this : null;
	}

	public void AddInheritedComponents( IComponent component, IContainer container )
	{
		throw new NotSupportedException();
	}

	public InheritanceAttribute GetInheritanceAttribute( IComponent component )
	{
		return this.Inheritance;
	}
}

// What the tabbed MDI product hands in for an MDI parent it takes over.
class TabbedMdi : ITabbedMdiManager
{
	public bool Enabled { get; set; }
}
