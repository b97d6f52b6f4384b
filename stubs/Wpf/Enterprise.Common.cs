// Stand-in for the maker's Enterprise.Common (not available here): plain.
using System;
using Enterprise.Common.ActingUser;

namespace Enterprise.Common
{
    public class ProductUserRoles : global::Enterprise.Common.IProductUserRoles, IDisposable
    {
        public ProductUserRoles(IDomainUserMemberOfUserRoleChecker domainUserMemberOfUserRoleChecker, Func<object, object> value)
        {
        }

        public bool IsProductAdministrator => default;

        public bool IsAvSecurityOfficer => default;

        public bool IsProfileAdministrator => default;

        public bool IsAvOperator => default;

        public void Dispose()
        {
        }
    }
}
