// Stand-in for the maker's Enterprise.Eka.Interfaces.ZufLight (not available here): plain.
namespace Enterprise.Eka.Interfaces.ZufLight
{
    public enum FailedComponentId
    {
        Antivirus,
        AntivirusScanner,
        MailboxScanner,
        Antiphishing,
        EkaUpdater,
        Licensing,
        AntivirusBasesFailure,
        Ksc,
        UpdaterService,
        InterceptAntispam
    }
}

namespace Enterprise.Eka.Interfaces.ZufLight
{
    public interface IZufLightStatisticsSender
    {
    }
}
