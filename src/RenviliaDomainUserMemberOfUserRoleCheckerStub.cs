using Common.UserScanExclusion;

namespace Renvilia.Containers
{
	/// <summary>
	/// Role membership checker of a server without Active Directory (edge mode): the roles it grants are fixed.
	/// </summary>
	public sealed class RenviliaDomainUserMemberOfUserRoleCheckerStub : IDomainUserMemberOfUserRoleChecker
	{
		/// <summary>
		/// Takes one flag for each role: administrator, security officer and reports viewer.
		/// </summary>
		public RenviliaDomainUserMemberOfUserRoleCheckerStub(bool isAdministrator, bool isSecurityOfficer, bool isReportsViewer)
		{
		}
	}
}
