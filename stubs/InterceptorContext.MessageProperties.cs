// Stand-in for the maker's InterceptorContext.MessageProperties (not available here): plain.

namespace InterceptorContext.MessageProperties
{
    public class AntispamTransportMessageProperties
    {
    }

    public class MessageContentReputationAnalyzingResult
    {
        public static MessageContentReputationAnalyzingResult CreateToSkipMessage()
        {
            return default;
        }
    }
}
