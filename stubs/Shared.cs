// Stand-in for the shared library's Infragistics.Shared namespace, written from the toolbars' calls.
namespace Infragistics.Shared
{
	#region IUltraLicensedComponent
	public interface IUltraLicensedComponent
	{
	}
	#endregion IUltraLicensedComponent
}
