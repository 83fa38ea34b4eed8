namespace Hotfix.subGame
{
	/// <summary>
	/// A level point on the map of a side game: which level it is, how it shows and what it gives.
	/// </summary>
	public class SubGamePointItemData
	{
		/// <summary>The level.</summary>
		public int Level;
		/// <summary>The number shown on the point.</summary>
		public int ShowLevel;
		/// <summary>The difficulty of the level.</summary>
		public int LevelDegree;
		/// <summary>Whether the level was passed.</summary>
		public bool IsPass;
		/// <summary>Whether the point is a reward node.</summary>
		public bool IsReceiveNode;
		/// <summary>The reward for passing the level (0 for none).</summary>
		public int RewardId;
		/// <summary>Whether it is the level to play now.</summary>
		public bool IsCurLevel;
		/// <summary>Whether the level is a test (first chapter) level.</summary>
		public bool IsTest;
		/// <summary>Whether the level ends a chapter (a flag is shown).</summary>
		public bool IsFlag;
		/// <summary>Image of a passed point.</summary>
		public string Path_pass;
		/// <summary>Image of a point not passed.</summary>
		public string Path_notPass;
		/// <summary>Image of the current point.</summary>
		public string Path_current;
	}
}
