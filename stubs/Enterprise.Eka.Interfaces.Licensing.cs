// Stand-in for the maker's Enterprise.Eka.Interfaces.Licensing (not available here): plain; the licensing status and key data.
namespace Enterprise.Eka.Interfaces.Licensing
{
    using System;

    public enum WellKnownAppInfoId
    {
        Renvilia,
        SecurityForExchange,
        ProtectionAgent
    }

    public enum FunctionalityLevel
    {
        NoFunctionality,
        FullFunctionality
    }

    public sealed class LicenseKeyInfo2
    {
        public string SerialNumber { get; set; }

        public bool IsInstalled { get; set; }

        public bool IsActivationTicket { get; set; }

        public DateTime LicenseExpirationDate { get; set; }

        public int LicensesCount { get; set; }
    }

    public sealed class LicensingStatusInfo2
    {
        public FunctionalityLevel FunctionalityLevel { get; set; }

        public DateTime LicenseExpirationDate { get; set; }

        public LicenseKeyInfo2 ActiveKey { get; set; }
    }

    public sealed class LicenseOperationResult
    {
        public static readonly LicenseOperationResult Refused = new LicenseOperationResult();
    }

    public sealed class LicenseApplicabilityCheckResult2
    {
    }

    public sealed class LicenseObjectToCheck
    {
    }
}
