/*
 * Builds per-function storage keys for sub-game state and keeps a restart counter as a string in
 * the player's kept-string store. Reading the counter falls back to zero for a missing, empty or
 * non-integer value. Adding one is a read followed by a write of the incremented value.
 */
namespace Hotfix.subGame
{
	public class SubGameUtil
	{
		/// <summary>
		/// {0} is filled with the function id, so id 7 gives "SubGameLevelPointKey_7".
		/// FirstStepLoadingTipsKey has no placeholder and is shared by all functions.
		/// </summary>
		private const string LevelPointKey = "SubGameLevelPointKey_{0}";
		private const string FirstEnterGuideKey = "SubGameFirstEnterGuideKey_{0}";
		private const string FirstStepLoadingTipsKey = "SubGameFirstStepLoadingTipsKey";
		private const string AllFinishKey = "AllFinishKey_{0}";
		private const string ChallengeTimes = "ChallengeTimes_{0}";

		/// <summary>
		/// 获取关卡节点进度储存Key
		/// </summary>
		/// <param name="functionId">功能id(整数)</param>
		/// <returns></returns>
		public static string GetLevelPointDefine(int functionId)
		{
			return string.Format(LevelPointKey, functionId.ToString());
		}

		/// <summary>
		/// 获取首次进入引导Key
		/// </summary>
		/// <param name="functionId">功能id(整数)</param>
		/// <returns></returns>
		public static string GetFirstEnterGuideDefine(int functionId)
		{
			return string.Format(FirstEnterGuideKey, functionId.ToString());
		}

		/// <summary>
		/// 获取首次进入关卡第一阶段提示Key
		/// </summary>
		/// <returns></returns>
		public static string GetFirstStepLoadingTipsDefine()
		{
			return FirstStepLoadingTipsKey;
		}

		/// <summary>
		/// 获取最终通关界面Key
		/// </summary>
		/// <param name="functionId">功能id(整数)</param>
		/// <returns></returns>
		public static string GetAllFinishDefine(int functionId)
		{
			return string.Format(AllFinishKey, functionId.ToString());
		}

		/// <summary>
		/// 获取玩家重新开始的次数
		/// </summary>
		/// <param name="functionId">功能id</param>
		/// <returns></returns>
		public static int GetChallengeTimes(int functionId)
		{
			// A missing, empty or non-integer value counts as 0 restarts.
			var value = HGameC.player.hsystem.getKeepString(string.Format(ChallengeTimes, functionId));
			if(string.IsNullOrEmpty(value))
				return 0;

			if(int.TryParse(value,out _))
				return int.Parse(value);

			return 0;
		}


		/// <summary>
		/// 重置玩家重新开始次数
		/// </summary>
		/// <param name="functionId"></param>
		public static void ResetChallengeTimes(int functionId)
		{
			// The counter is stored as the string "0" through the offline save.
			HGameC.player.hsystem.saveKeepStringOffLine(string.Format(ChallengeTimes, functionId),"0");
		}

		/// <summary>
		/// 增加玩家重新开始次数
		/// </summary>
		/// <param name="functionId"></param>
		public static void AddChallengeTimes(int functionId)
		{
			// Read, add one, write: a stored "2" becomes "3", and an unreadable value restarts at
			// 1.
			int curChallengeTimes = SubGameUtil.GetChallengeTimes(functionId);
			HGameC.player.hsystem.saveKeepStringOffLine(string.Format(ChallengeTimes, functionId)
				, $"{curChallengeTimes + 1}");
		}
	}
}
