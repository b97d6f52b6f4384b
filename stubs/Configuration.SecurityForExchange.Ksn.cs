// Stand-in for the maker's Configuration.SecurityForExchange.Ksn (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.Ksn
{
    public enum KsnCloudType
    {
        KsnCloud,
        KpsnCloud
    }

    public interface IKsnCloudSettingsSubset4
    {
        KsnCloudType KsnCloudType { get; set; }

        byte[] KcPrivateXms { get; set; }

        byte[] KhPrivateXms { get; set; }

        byte[] KsncliPrivateDat { get; set; }
    }
}
