namespace GamePlus.ThinkingData
{
	/// <summary>
	/// Names of the data platform's events of the buildings and dlcs.
	/// </summary>
	public class AnalysisEventName
	{
		/// <summary>The player bought a building skin.</summary>
		public const string BuyBuildSkin = "buy_build_skin";
		/// <summary>The player changed a building skin.</summary>
		public const string ChangeBuildSkin = "change_build_skin";
		/// <summary>The scene's prosperity grew.</summary>
		public const string AddSceneProsperity = "add_scene_prosperity";
		/// <summary>The player opened the list of dlcs.</summary>
		public const string EnterDlcList = "enter_dlc_list";
		/// <summary>The player entered a dlc scene.</summary>
		public const string EnterDlcScene = "enter_dlc_scene";
		/// <summary>The player finished a building task.</summary>
		public const string FinishBuildTask = "finish_build_task";
	}
}
