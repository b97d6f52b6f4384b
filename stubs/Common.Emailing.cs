// Stand-in for the maker's Common.Emailing (not available here): plain.
namespace Common.Emailing
{
    public interface IAsyncEmailSender
    {
    }

    public interface IRenviliaEmailSender
    {
    }
}

namespace Common.Emailing
{
    public class EmailTextParser
    {
    }
}

namespace Common.Emailing
{
    public class SigningEmailSenderWrapper
    {
    }
}
