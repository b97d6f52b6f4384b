// Stand-in for the maker's Common.PowerShell (not available here): plain; Exchange PowerShell is not here, so a script logs the command it was given and answers nothing.
namespace Common.PowerShell
{
    using Enterprise.Common.Logging;

    public enum PowershellVersion
    {
        Auto
    }

    public sealed class ExchangePowerShellScript
    {
        private readonly IComponentLogger _logger;

        public ExchangePowerShellScript(global::Enterprise.Common.Logging.IComponentLogger logger, PowershellVersion version)
        {
            _logger = logger;
        }

        public string Run(string commandText, string arguments)
        {
            _logger.WriteVerbose("Exchange PowerShell is not here: " + commandText);
            return string.Empty;
        }
    }
}
