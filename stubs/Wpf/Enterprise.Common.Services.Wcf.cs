// Stand-in for the maker's Enterprise.Common.Services.Wcf (not available here): plain.
namespace Enterprise.Common.Services.Wcf
{
    public class WcfPassedSecurityAccessDeniedExceptionErrorFilter
    {
    }
}
