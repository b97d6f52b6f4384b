/*
 * Registers lazily created singletons that build two bitmap strips, one at 16 and one at 32
 * pixels, from a single ordered list of icon names. The pictures come from a picture manager whose
 * graphic resources are fixed to the en-US culture. Nothing is built until SmallImageStrip or
 * LargeImageStrip is first invoked, and each chain of factories resolves through the container's
 * singletons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Enterprise.Common.LiteContainer;
using Enterprise.Ui.Mmc.Presentation;
using Ui.GraphicResources;

namespace Renvilia.Containers.Mmc
{
    public sealed class StripContainer : LiteContainerBase
    {
        public StripContainer(ILiteContainerContentManager container) : base(container)
        {
            // The factory is a singleton, so both strips share one resource provider factory.
            var uiGraphicResourcesProviderFactory = RegisterSingleton(() => new UiGraphicResourcesProviderFactory());
            // The culture is fixed to en-US rather than taken from the current UI culture, so the
            // pictures do not depend on the user's language settings.
            var pictureManager = RegisterSingleton(() => new PictureManager(uiGraphicResourcesProviderFactory().CreateResourceProvider(new CultureInfo("en-US"))));
            // One list instance feeds both strips. Adding a name at the end leaves existing
            // positions unchanged, such as "Logotype" at 0 and "Server" at 1, while inserting a
            // name shifts every later entry by one.
            var iconArray = RegisterSingleton(() => new List<string>(new[]
                                                                        {
                                                                            "Logotype",
                                                                            "Server",
                                                                            "Notifications",
                                                                            "Quarantine",
                                                                            "Reports",
                                                                            "AddServer",
                                                                            "RemoveServer",
                                                                            "SaveOnDisk",
                                                                            "SendToAnalysis",
                                                                            "SendToRecipient",
                                                                            "UpdaterSettings",
                                                                            "UpdateAs",
                                                                            "UpdateAv",
                                                                            "Remove",
                                                                            "Settings",
                                                                            "Licensing",
                                                                            "NotificationsLocked",
                                                                            "Profiles",
                                                                            "Profile",
                                                                            "QuarantineLocked",
                                                                            "ServerProtection",
                                                                            "ServerProtectionLocked",
                                                                            "Servers",
                                                                            "SettingsLocked",
                                                                            "UpdaterSettingsLocked",
                                                                            "LicensingLocked"
                                                                        }));
            // 16 is the pixel size passed for the small strip; as a singleton, the bitmap is built
            // on the first call.
            SmallImageStrip = RegisterSingleton(() => pictureManager().GetImageStrip(iconArray(), 16));
            // The large strip is built the same way from the same list, with size 32.
            LargeImageStrip = RegisterSingleton(() => pictureManager().GetImageStrip(iconArray(), 32));
        }

        /// <summary>
        /// Exposed as a delegate, so callers trigger creation only when they first need the bitmap.
        /// </summary>
        public Func<Bitmap> SmallImageStrip
        {
            get; private set;
        }

        public Func<Bitmap> LargeImageStrip
        {
            get; private set;
        }
    }
}
