/*
 * Exposes three accessors for the antispam, antiphishing and antivirus update component name
 * arrays. Each accessor comes from the supplied container, with the matching Constants array as
 * its value source.
 */
using System;
using Enterprise.Common.LiteContainer;

namespace Renvilia.Containers.Updater
{
    public sealed class CommonRenviliaUpdaterContainer
    {
        public CommonRenviliaUpdaterContainer(ILiteContainer container)
        {
            // The first lambda names the property being registered and the second produces the
            // array, so each property holds the accessor returned by the container.
            AntispamUpdateComponents =
                container.RegisterOverridableSingleton(() => AntispamUpdateComponents,
                    () => Common.Constants.AntispamUpdatedComponents);
            AntiphishingUpdateComponents =
                container.RegisterOverridableSingleton(() => AntiphishingUpdateComponents,
                    () => Common.Constants.AntiphishingUpdatedComponents);
            AntivirusUpdateComponents =
                container.RegisterOverridableSingleton(() => AntivirusUpdateComponents,
                    () => Common.Constants.AntivirusUpdatedComponents);
        }

        public Func<string[]> AntispamUpdateComponents { get; }
        public Func<string[]> AntiphishingUpdateComponents { get; }
        public Func<string[]> AntivirusUpdateComponents { get; }
    }
}
