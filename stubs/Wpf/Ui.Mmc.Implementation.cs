// Stand-in for the maker's Ui.Mmc.Implementation (not available here): plain.
using Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System;

namespace Ui.Mmc.Implementation
{
    public class MmcErrorFilterFactory
    {
        public MmcErrorFilterFactory(IComponentLogger<ConsoleLogEvents> componentLogger, IResourceProvider resourceProvider)
        {
        }

        public IHandler<Exception, ErrorViewModel> CreateErrorFilter()
        {
            return default;
        }
    }
}
