using Facebook.Unity;

namespace App.App
{
	/// <summary>
	/// Sets up the game's logging: the base readies the SDKs the logs go to; the hot-update layer
	/// derives from it to attach its helpers.
	/// </summary>
	public class GameLogControl
	{
		/// <summary>
		/// Readies the Facebook SDK, to which the analytics events also go.
		/// </summary>
		public virtual void init()
		{
			if (!FB.IsInitialized)
			{
				FB.Init();
			}
		}
	}
}
