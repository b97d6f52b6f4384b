namespace Renvilia.Containers
{
	/// <summary>
	/// Versions of the product whose configuration the watchdog reads.
	/// </summary>
	public static class Constants
	{
		public static readonly string CurrentProductVersion = typeof(Constants).Assembly.GetName().Version.ToString(2);

		/// <summary>
		/// Empty, so no earlier version is listed alongside CurrentProductVersion.
		/// </summary>
		public static readonly string[] PreviousProductVersions = new string[0];
	}
}
