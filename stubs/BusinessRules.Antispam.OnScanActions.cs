// Stand-in for the maker's BusinessRules.Antispam.OnScanActions (not available here): plain.
using System;
using BackupServices.Utilities;
using Enterprise.Common.Localizing;
using Enterprise.ObjectStore;
using Enterprise.Scanning.Antispam;

namespace BusinessRules.Antispam.OnScanActions
{
    public enum AntispamMessagePostProcessorsEvents
    {
    }

    public class AntispamScannerBasesSmokeTester : global::Enterprise.Updater.Tasks.UpdaterTransactions.IBasesSmokeTester, global::Updater.BusinessRules.SecurityForExchange.IAntispamScannerSmokeTester
    {
        public AntispamScannerBasesSmokeTester(IAntispamScanner antispamScanner, AntispamConfigurationProvider antispamConfigurationProvider, TimeSpan timeSpan, IObjectStore objectStore)
        {
        }
    }

    public interface IAntispamAfterScanProcessor
    {
    }

    public class MessageBackuper
    {
        public MessageBackuper(BackuperParameters backuperParameters, AntispamConfigurationProvider antispamConfigurationProvider, IResourceProvider resourceProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }

        public void OnMessageScanned<T>(object sender, System.EventArgs e)
        {
        }
    }
}

namespace BusinessRules.Antispam.OnScanActions
{
    public class FilterActionChooser<T>
    {
        public FilterActionChooser(AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}
