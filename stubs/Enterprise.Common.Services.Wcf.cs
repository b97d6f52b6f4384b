// Stand-in for the maker's Enterprise.Common.Services.Wcf (not available here): plain.
namespace Enterprise.Common.Services.Wcf
{
    public enum WcfServicePipeSecurityType
    {
        System,
        Common,
        Administrators,
        AuthenticatedUsers,
        InternalUsers,
        InternalKsc,
        InternalUsersAndQuarantine,
        AdministratorFullControl,
        AdministratorOrCustomGroupFullControl
    }
}
