// Stand-in for the maker's BusinessRules.Antispam.AddressMatching (not available here): plain.
using System;
using Common.UserScanExclusion;

namespace BusinessRules.Antispam.AddressMatching
{
    public class BlacklistEmailAddressListMatcher
    {
        public BlacklistEmailAddressListMatcher(AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }

    public class BlacklistedAddressChecker
    {
        public BlacklistedAddressChecker(IpAddressListMatcher ipAddressListMatcher, BlacklistEmailAddressListMatcher blacklistEmailAddressListMatcher)
        {
        }
    }

    public class EmailAddressChecker
    {
        public EmailAddressChecker(MassMailSenderWhitelistAddressListMatcher massMailSenderWhitelistAddressListMatcher)
        {
        }
    }

    public class IpAddressListMatcher
    {
        public IpAddressListMatcher(Func<object> value, SubnetMaskParser subnetMaskParser)
        {
        }
    }

    public class MassMailRecipientsWhitelistEmailAddressListMatcher : global::BusinessRules.Antispam.AddressMatching.MassMailSenderWhitelistAddressListMatcher
    {
        public MassMailRecipientsWhitelistEmailAddressListMatcher(AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }

    public class MassMailSenderWhitelistAddressListMatcher
    {
        protected MassMailSenderWhitelistAddressListMatcher()
        {
        }

        public MassMailSenderWhitelistAddressListMatcher(AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }

    public class WhitelistSenderEmailAddressListMatcher
    {
        public WhitelistSenderEmailAddressListMatcher(AntispamConfigurationProvider antispamConfigurationProvider)
        {
        }
    }
}
