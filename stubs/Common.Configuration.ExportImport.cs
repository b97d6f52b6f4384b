// Stand-in for the maker's Common.Configuration.ExportImport (not available here): plain.
using System;
using Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;

namespace Common.Configuration.ExportImport
{
    public class ProfileConfigurationExporter
    {
        public ProfileConfigurationExporter(IConfigurationManager configurationManager, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, Version version, SubsetDescriptionProvider subsetDescriptionProvider)
        {
        }
    }

    public class ProfileConfigurationImporter
    {
        public ProfileConfigurationImporter(IConfigurationManager configurationManager, SubsetTypeManager subsetTypeManager1, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, IResourceProvider resourceProvider, Version version, IComponentLogger<ConsoleLogEvents> componentLogger, SubsetDescriptionProvider subsetDescriptionProvider, SubsetTypeManager subsetTypeManager2)
        {
        }
    }

    public class StandaloneServerConfigurationExporter
    {
        public StandaloneServerConfigurationExporter(IConfigurationManager configurationManager, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, Version version)
        {
        }
    }

    public class StandaloneServerConfigurationImporter
    {
        public StandaloneServerConfigurationImporter(IConfigurationManager configurationManager, SubsetTypeManager subsetTypeManager, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, IResourceProvider resourceProvider, Version version, IComponentLogger<ConsoleLogEvents> componentLogger)
        {
        }
    }
}
