/*
 * Supplies the product-specific parts of a subsets difference provider factory. One override maps
 * the attachment filtering formats List property to a formatter that turns each numeric format id
 * into text. The other maps the report generation schedule settings and subset interfaces to
 * describers that identify and name collection items. Both overrides build a new dictionary on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Enterprise.Common.Helpers;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.Enumerations;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Configuration.SecurityForExchange.Statistics;

namespace Renvilia.Containers.Watchdog
{
    public sealed class RenviliaSubsetsDifferenceProviderFactory : SubsetsDifferenceProviderFactoryBase
    {
        #region Construction

        public RenviliaSubsetsDifferenceProviderFactory(ISubsetTypeManager typeManager, IXmlSubsetSerializerProvider serializerProvider, IResourceProvider resourceProvider)
            : base(typeManager, serializerProvider, resourceProvider) { }

        #endregion

        #region Overridings

        /// <summary>
        /// The formatter unboxes each item as uint, so an item boxed as another numeric type such
        /// as int throws InvalidCastException before FormatFileRecognizerFileType runs.
        /// </summary>
        protected override Dictionary<PropertyInfo, Func<object, string>> GetSpecialCollectionPropertyFormatters()
        {
            var dictionary = new Dictionary<PropertyInfo, Func<object, string>>();

            // The PropertyInfo of List is taken from the lambda expression, so the key follows any
            // rename of that property.
            var propertyInfo = PropertyInfoExtractor<IAttachmentFilteringFormats>.GetInfo(settings => settings.List);
            dictionary[propertyInfo] = formatId => FormatFileRecognizerFileType((uint)formatId);

            return dictionary;
        }

		/// <summary>
		/// Keys are interface types: the settings interface gets a TaskDescriber and the subset
		/// interface gets the local describer.
		/// </summary>
		protected override Dictionary<Type, ICollectionItemDescriber> GetProductIdentifiableItemDescribers()
		{
			var dictionary = new Dictionary<Type, ICollectionItemDescriber>();

		    var reportGenerationTaskType = typeof (IRenviliaReportGenerationTaskScheduleSettings);
            dictionary[reportGenerationTaskType] = new TaskDescriber();
			var reportGenerationSubsetType = typeof(IRenviliaReportGenerationTaskScheduleSettingsSubset);
			dictionary[reportGenerationSubsetType] = new RenviliaReportGenerationTaskScheduleSettingsSubsetDescriber();

			return dictionary;
		}

		#endregion

        #region Descriptor Classes
        /// <summary>
        /// The identifier is the item's IIdentifiable Id, or null for items that do not implement
        /// it; the readable name is "Schedule" for every item.
        /// </summary>
        private sealed class RenviliaReportGenerationTaskScheduleSettingsSubsetDescriber : ICollectionItemDescriber
        {
            public string GetIdentifier(object item)
            {
                return (item as IIdentifiable)?.Id;
            }

            public string GetHumanReadableName(object item)
            {
                return "Schedule";
            }
        }
        #endregion
    }
}
