/*
 * Gives out fixed role answers. The factory stores four flags when it is built, and each
 * CreateUserRoles call returns a new roles object that carries those same flags. Dispose on that
 * object does nothing.
 */
using Common.ActiveDirectoryConfigurationStorage;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public class ProductUserRolesFactoryStub : IProductUserRolesFactory
	{
		private readonly bool _isProductAdministrator;
		private readonly bool _isProfileAdministrator;
		private readonly bool _isAvOperator;
		private readonly bool _isAvSecurityOfficer;

		public ProductUserRolesFactoryStub(bool isProductAdministrator, bool isProfileAdministrator, bool isAvOperator, bool isAvSecurityOfficer)
		{
			_isProductAdministrator = isProductAdministrator;
			_isProfileAdministrator = isProfileAdministrator;
			_isAvOperator = isAvOperator;
			_isAvSecurityOfficer = isAvSecurityOfficer;
		}

		/// <summary>
		/// The profile argument is never read, so every profile gets the same four role answers,
		/// and each call builds a new instance.
		/// </summary>
		public IProductUserRoles CreateUserRoles(IProfileSettings profile)
		{
			return new ProductUserRolesStub(_isProductAdministrator, _isProfileAdministrator, _isAvOperator, _isAvSecurityOfficer);
		}

		private class ProductUserRolesStub : IProductUserRoles
		{
			public ProductUserRolesStub(bool isProductAdministrator, bool isProfileAdministrator, bool isAvOperator, bool isAvSecurityOfficer)
			{
				IsProductAdministrator = isProductAdministrator;
				IsProfileAdministrator = isProfileAdministrator;
				IsAvOperator = isAvOperator;
				IsAvSecurityOfficer = isAvSecurityOfficer;
			}

			/// <summary>
			/// Nothing is held, so disposing releases nothing and the properties keep returning
			/// their flags afterwards.
			/// </summary>
			public void Dispose()
			{
			}

			public bool IsProductAdministrator { get; }
			public bool IsProfileAdministrator { get; }
			public bool IsAvOperator { get; }
			public bool IsAvSecurityOfficer { get; }
		}
	}
}
