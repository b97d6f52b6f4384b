// Stand-in for the maker's BusinessRules.Scanning.Statistics (not available here): plain.
namespace BusinessRules.Scanning.Statistics
{
    public static class StatisticsCategoryDeduction
    {
        public static void DeduceInformationSourceInNotification(object continuation, object notification, object informationSource)
        {
        }
    }
}
