/*
 * Declares a single call that returns the number of Exchange mailboxes as an int.
 */
namespace Renvilia.Containers.Watchdog.MailboxCounting
{
    public interface IExchangeMailboxCounter
    {
        int CountExchangeMailboxes();
    }
}
