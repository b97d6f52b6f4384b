using System;
using Enterprise.Common.Localizing;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// Builds notification templates.
    /// </summary>
    public class NotificationTemplateBuilder
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly string _licensingSubsystemTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationTemplateBuilder"/> class.
        /// </summary>
        /// <param name="resourceProvider">The resource provider.</param>
        /// <param name="licensingSubsystemTypeName">Name of the licensing subsystem type.</param>
        public NotificationTemplateBuilder(IResourceProvider resourceProvider, string licensingSubsystemTypeName)
        {
            _resourceProvider = resourceProvider;
            _licensingSubsystemTypeName = licensingSubsystemTypeName;
        }

        /// <summary>
        /// Builds the notification template.
        /// </summary>
        /// <param name="text">Notification text.</param>
        public string BuildNotificationTemplate(string text)
        {
            // The subsystem description goes on its own line: "License expires" becomes "License
            // expires" + Environment.NewLine + description. An empty text still yields a leading
            // newline.
            return text + Environment.NewLine + _resourceProvider.GetString_Licensing_SubsystemDescription(_licensingSubsystemTypeName);
        }
    }
}
