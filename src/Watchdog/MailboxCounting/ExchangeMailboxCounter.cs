/*
 * Counts the user, linked, shared, room and equipment mailboxes that Exchange holds in the mailbox
 * databases of one server, by running a PowerShell pipeline built once in the constructor. The
 * server host name is embedded in a single-quoted PowerShell literal after its quote characters
 * are doubled. Each CountExchangeMailboxes call runs that script and parses its output as an
 * integer.
 */
using System;
using Common.PowerShell;
using Enterprise.Common.Logging;

namespace Renvilia.Containers.Watchdog.MailboxCounting
{
    public sealed class ExchangeMailboxCounter : IExchangeMailboxCounter
    {
        private readonly IComponentLogger _logger;
        private readonly string _commandText;

        public ExchangeMailboxCounter(string serverHostName, IComponentLogger logger)
        {
            _logger = logger;

            // The outer @() forces an array, so .Count yields 0 or 1 when no or one mailbox is
            // returned.
            _commandText = string.Concat(
                "@(@(Get-MailboxDatabase | ?{$_.Server.ToString() -eq '", EscapeSingleQuoted(serverHostName), "'}) | %{",
                "Get-Mailbox -Database $_ -ResultSize Unlimited -RecipientTypeDetails UserMailbox,LinkedMailbox,SharedMailbox,RoomMailbox,EquipmentMailbox",
                "}).Count");
        }

        public int CountExchangeMailboxes()
        {
            string response = string.Empty;

            try
            {
                response = new ExchangePowerShellScript(_logger, PowershellVersion.Auto).Run(_commandText, string.Empty);
                return int.Parse(response);
            }
            catch(Exception)
            {
                _logger.WriteError(response);
                throw;
            }          
        }

        /// <summary>
        /// Doubles the ASCII apostrophe and the four typographic single quotes that PowerShell also
        /// treats as quotes, so "o'host" becomes "o''host"; null or empty comes back unchanged.
        /// </summary>
        private static string EscapeSingleQuoted(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return value
                .Replace("'", "''")
                .Replace("\u2018", "\u2018\u2018")
                .Replace("\u2019", "\u2019\u2019")
                .Replace("\u201A", "\u201A\u201A")
                .Replace("\u201B", "\u201B\u201B");
        }
    }
}
