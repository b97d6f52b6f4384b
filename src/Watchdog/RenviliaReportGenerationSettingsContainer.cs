/*
 * A settings container that carries the global report generation task schedule subset as a
 * settable property.
 */
using Common.Containers;
using Configuration.SecurityForExchange.Statistics;

namespace Renvilia.Containers.Watchdog
{
    public sealed class RenviliaReportGenerationSettingsContainer : SettingsContainer
    {
        public IRenviliaReportGenerationTaskScheduleSettingsSubset GlobalRenviliaReportGenerationTaskScheduleSettingsSubset { get; set; }
    }
}
