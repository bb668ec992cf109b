using System.ComponentModel;

namespace WELRONEX.MetaDraw
{
	// The framework's licence-file check, under the name that the control's LicenseProvider
	// attribute gives
	public class MetaDrawLicenseProvider : LicFileLicenseProvider
	{
	}	// MetaDrawLicenseProvider

}	// WELRONEX.MetaDraw namespace
