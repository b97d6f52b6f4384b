// Stand-in for the maker's Enterprise.Licensing (not available here): plain.
namespace Enterprise.Licensing
{
    public enum LicensingEventType
    {
        NoLicense,
        LicensePreExpirationWarning,
        LicenseExpired,
        NoCompatibleComponents,
        NewLicenseInstalled,
        KeyBlocked,
        Shutdown,
        ShutdownForTooManyBackedUpObjects
    }
}
