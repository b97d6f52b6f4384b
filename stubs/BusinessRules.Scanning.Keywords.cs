// Stand-in for the maker's BusinessRules.Scanning.Keywords (not available here): plain.
using System;
using Common.Emailing;
using Enterprise.Common;
using Enterprise.ObjectStore;

namespace BusinessRules.Scanning.Keywords
{
    public class KeywordsMatcher
    {
    }

    public class KeywordsScanSettings
    {
        public KeywordsScanSettings(TimeSpan timeSpan1, TimeSpan timeSpan2)
        {
        }
    }

    public class KeywordsScanner
    {
        public KeywordsScanner(EmailTextParser emailTextParser, KeywordsMatcher keywordsMatcher, IObjectStore objectStore, ICurrentTimeProvider currentTimeProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }
}
