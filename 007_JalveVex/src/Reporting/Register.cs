namespace JalveVex.Reporting
{
	/// <summary>
	/// Licence registration of the library. No key can be verified here, so none is accepted:
	/// the library runs as its trial edition (notice before the designer, watermark on pages).
	/// </summary>
	public class Register
	{
		private static ProductVersion version = ProductVersion.Trial;

		private Register()
		{
		}

		/// <summary>
		/// The edition in force.
		/// </summary>
		public static ProductVersion Version
		{
			get { return version; }
		}

		/// <summary>
		/// Offers a licence key. There is no way to verify a key here, so every key is refused
		/// and the edition stays Trial.
		/// </summary>
		public static bool SetLicenseKey(string key)
		{
			return false;
		}
	}
}
