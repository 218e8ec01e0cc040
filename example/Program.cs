/*
 * Builds an MDI parent form with a left panel, status bar and ToolBar, then attaches a toolbars
 * manager with a main menu bar and two tools. It then shows a child form that has its own manager.
 * After pumping messages it prints values the parent manager computes, saves the menu expand
 * button image as a PNG in the temp folder and closes the parent.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

// Builds an MDI form the way a designer would, prints what the toolbars manager computes for it,
// then closes.
static class Program
{
	static void Main()
	{
		Container components = new Container();
		new MainMenu( components );
		Form form = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size( 640, 480 ) };
		form.Controls.Add( new Panel { Dock = DockStyle.Left, Width = 120 } );
		form.Controls.Add( new StatusBar() );
		form.Controls.Add( new ToolBar() );

		UltraToolbarsManager manager = new UltraToolbarsManager( components ) { Style = ToolbarStyle.Office2003 };
		// This must run before the child form is shown, because it hooks the parent form's
		// MdiChildActivate event, which links the child's manager back to this one.
		manager.DockWithinContainer = form;
		manager.Toolbars.Add( new UltraToolbar( "MainMenu" ) { IsMainMenuBar = true } );
		manager.Tools.Add( new ToolBase( "Open" ) );
		manager.Tools.Add( new ToolBase( "Exit" ) );
		form.Show();

		Form childForm = new Form { MdiParent = form, Text = "Document" };
		UltraToolbarsManager child = new UltraToolbarsManager { DockWithinContainer = childForm };
		childForm.Show();
		// Lets pending window messages, such as the child's activation, be handled before the
		// values are read.
		Application.DoEvents();

		Console.WriteLine( "Floating caption height: " + manager.FloatingToolbarCaptionHeight );
		Console.WriteLine( "Inner docked controls bounds: " + manager.InnerDockedControlsBounds );
		Console.WriteLine( "Quick customize tooltip: " + manager.QuickCustomizeToolTipText );
		Console.WriteLine( "Main menu found: " + ( manager.FormMainMenu != null ) );
		Console.WriteLine( "ToolBar controls found: " + manager.FormToolbarControls.Length );
		Console.WriteLine( "Main menu bar: " + manager.MainMenuBar.Key );
		Console.WriteLine( "Child merged: " + child.IsMdiMerged );
		foreach ( ToolBase tool in manager.CachedToolsList )
			Console.WriteLine( "Tool: " + tool.Key );

		string path = Path.Combine( Path.GetTempPath(), "MenuExpandButton2003.png" );
		manager.MenuExpandButton2003.Save( path, ImageFormat.Png );
		Console.WriteLine( "Menu expand button: " + path );
		form.Close();
	}
}
