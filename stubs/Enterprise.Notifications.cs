// Stand-in for the maker's Enterprise.Notifications (not available here): plain; the values a notification's template is filled with.
namespace Enterprise.Notifications
{
    using System.Collections.Generic;

    public interface IEntityValueProvider
    {
        IDictionary<string, string> GetValues();
    }
}
