// Stand-in for the maker's InterceptorContext.MessageProperties (not available here): plain.
using System;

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
