// Stand-in for the maker's BusinessRules.Antispam.ContentReputation (not available here): plain.
namespace BusinessRules.Antispam.ContentReputation
{
    public interface IContentReputationQuarantineRegistry
    {
    }

    public interface IContentReputationServiceImplementation : global::InterceptorContext.ContentReputation.IContentReputationService
    {
        void OnMessageScanned(object sender, System.EventArgs e);
    }

    public interface IContentReputationSwitcher
    {
    }
}
