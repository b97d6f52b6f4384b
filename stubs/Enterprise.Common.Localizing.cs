// Stand-in for the maker's Enterprise.Common.Localizing (not available here): plain; the resource provider hands back the name of the string it is asked for.
namespace Enterprise.Common.Localizing
{
    public interface IResourceProvider
    {
        string GetString(string name);
    }

    public sealed class ResourceProvider : IResourceProvider
    {
        public string GetString(string name)
        {
            return name;
        }
    }

    public static class ResourcesStringsResourceProviderHelper
    {
        public static string GetString_Antivirus_UnhandledException(this IResourceProvider resourceProvider)
        {
            return resourceProvider.GetString("Antivirus_UnhandledException");
        }

        public static string GetString_Antispam_UnhandledException(this IResourceProvider resourceProvider)
        {
            return resourceProvider.GetString("Antispam_UnhandledException");
        }
    }
}
