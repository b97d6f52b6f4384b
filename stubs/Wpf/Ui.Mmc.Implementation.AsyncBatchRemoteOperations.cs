// Stand-in for the maker's Ui.Mmc.Implementation.AsyncBatchRemoteOperations (not available here): plain.
using System;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Ui.Mmc.Presentation.Services;

namespace Ui.Mmc.Implementation.AsyncBatchRemoteOperations
{
    public class AsyncBatchRemoteOperationsPerformer
    {
        public AsyncBatchRemoteOperationsPerformer(IJobExecuter jobExecuter, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter, IUiJobExecuter uiJobExecuter, ICurrentTimeProvider currentTimeProvider, TimeSpan timeSpan, int v, ISynchronizationContext synchronizationContext)
        {
        }
    }
}
