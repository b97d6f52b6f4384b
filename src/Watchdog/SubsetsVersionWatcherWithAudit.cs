/*
 * Extends SubsetsVersionWatcher to audit configuration changes. It watches the shared subset types
 * together with those watchable for audit, with duplicates removed. After the base processing of
 * each updated subset, it logs the new and old values with the user login. This happens only when
 * the subset's description has WatchableForAuditSubsetTrait and the login is neither
 * "UpgradeFromPreviousVersion" nor empty.
 */
using System.Linq;
using Enterprise.Configuration;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.SubsetTraits;
using Common.Configuration.SubsetsInformation;
using Common.Configuration.SubsetsInformation.Traits;

namespace Renvilia.Containers.Watchdog
{
    public sealed class SubsetsVersionWatcherWithAudit : SubsetsVersionWatcher
    {
        #region Construction
        /// <summary>
        /// Distinct keeps a type that is both shared and audit-watchable only once in the watched
        /// list.
        /// </summary>
        public SubsetsVersionWatcherWithAudit(SubsetsVersionWatcherParams parameters, SubsetChangesAuditLogger changesAuditLogger, ISubsetDescriptionProvider subsetDescriptionProvider)
            : base(parameters, subsetDescriptionProvider.SharedSubsetTypes().Concat(subsetDescriptionProvider.WatchableForAuditSubsetsTypes()).Distinct())
        {
            _changesAuditLogger = changesAuditLogger;
            _subsetDescriptionProvider = subsetDescriptionProvider;
        }
        #endregion

        #region Helper methods

        protected override void ProcessUpdatedSubset(UpdatedSubset updatedSubsetInformation)
        {
            // Base processing runs first for every subset, audited or not.
            base.ProcessUpdatedSubset(updatedSubsetInformation);

            var description = _subsetDescriptionProvider[updatedSubsetInformation.SubsetType];
            // Shared-only types stop here, since they lack the audit trait.
            if (!description.HasTrait<WatchableForAuditSubsetTrait>())
            {
                return;
            }

            var subset = updatedSubsetInformation.ActualSubsetValue;
            var subsetInfo = subset.CastSubsetToAuditDataHolder();
            var changedBy = subsetInfo.AuditDataUserLogin;
            // Changes tagged with the upgrade marker or with an empty login are not audited.
            if (changedBy == "UpgradeFromPreviousVersion" || changedBy == string.Empty)
            {
                return;
            }

            // The new value is passed first, then the old one, with the login as the author.
            _changesAuditLogger.LogChanges(subset, updatedSubsetInformation.OldSubsetValue, changedBy);
        }
        #endregion

        #region Fields
        private readonly SubsetChangesAuditLogger _changesAuditLogger;
        private readonly ISubsetDescriptionProvider _subsetDescriptionProvider;

        #endregion
    }
}
