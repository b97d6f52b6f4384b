// Stand-in for the maker's Configuration.SecurityForExchange.Statistics (not available here): plain.
using System.Globalization;
using Enterprise.Common;

namespace Configuration.SecurityForExchange.Statistics
{
    public class ReportDateTimeFormatter
    {
        public ReportDateTimeFormatter(CultureInfo cultureInfo, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }
}
