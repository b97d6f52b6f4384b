// Stand-in for the maker's BusinessRules.Antispam.AddressMatching (not available here): plain.
namespace BusinessRules.Antispam.AddressMatching
{
    public class BlacklistEmailAddressListMatcher
    {
    }

    public class BlacklistedAddressChecker
    {
    }

    public class EmailAddressChecker
    {
    }

    public class IpAddressListMatcher
    {
    }

    public class MassMailRecipientsWhitelistEmailAddressListMatcher
    {
    }

    public class MassMailSenderWhitelistAddressListMatcher
    {
    }

    public class WhitelistSenderEmailAddressListMatcher
    {
    }
}
