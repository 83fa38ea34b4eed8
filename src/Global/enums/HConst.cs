/// <summary>
/// Constants of the hot-update layer.
/// </summary>
public class HConst
{
	/// <summary>
	/// The new monopoly activity
	/// </summary>
	public class MonopolyNew
	{
		/// <summary>
		/// Function id of the new monopoly (the key of its main config and of its part data). The code
		/// shows no number for it.
		/// </summary>
		public const int NewMonopoly=GMonopolyC.activityG;
	}
}
