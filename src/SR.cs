/*
 * Looks up localized strings by name through a ResourceManager, created on the first call from the
 * SR type's resources and reused afterwards.
 */
using System.Resources;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SR
	internal class SR
	{
		private static ResourceManager resources;

		internal static string GetString( string name )
		{
			if ( SR.resources == null )
				SR.resources = new ResourceManager( typeof( SR ) );

			return SR.resources.GetString( name );
		}
	}
	#endregion SR
}
