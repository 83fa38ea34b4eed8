/// <summary>
/// Test account settings.
/// </summary>
public class TestDataCenter
{
	/// <summary>
	/// GM types (the argument of refreshGMType). The code shows no numbers for them: they are numbered
	/// in name order from 1, leaving 0 for an ordinary account.
	/// </summary>
	public class GM_TYPE
	{
		/// <summary>
		/// Only the exile features of a GM account
		/// </summary>
		public const int EXILE_ONLY_USER=1;
		
		/// <summary>
		/// A GM account
		/// </summary>
		public const int IS_GM_USER=2;
	}
}
