/*
 * Reports zero mailboxes on every call without querying any server.
 */
namespace Renvilia.Containers.Watchdog.MailboxCounting
{
    public sealed class ExchangeMailboxCounterStub : IExchangeMailboxCounter
    {
        public int CountExchangeMailboxes()
        {
            return 0;
        }
    }
}
