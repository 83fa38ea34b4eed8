using ShineEngine;

/// <summary>
/// 游戏相关工具
/// </summary>
public class HGameC
{
	/// <summary>
	/// 主控制
	/// </summary>
	public static HGameMainControl main;
	/// <summary>
	/// UI控制
	/// </summary>
	public static HGameUIControl ui;

	/// <summary>
	/// 角色
	/// </summary>
	public static HPlayer player;
	/// <summary>
	/// 场景控制
	/// </summary>
	public static HSceneControl scene;
	/// <summary>
	/// 角色存储工具
	/// </summary>
	public static HPlayerSaveControl playerSave;

	/// <summary>
	/// Static handles shared by the whole game; like all static reference fields they hold null
	/// until assigned, so code reading one earlier gets null.
	/// </summary>
	public static BuildingControl building;

	public static HClientGMControl clientGm;

	public static HRedPointControl redPoint;

	public static TriPeaks.Controller.LoginController loginController;

	public static CardControl card;

	public static hotfix.CardRecordControl cardRecord;

	public static hotfix.CardRestoreControl cardRestore;

	public static hotfix.HPlayerUtilControl playerUtil;

	public static hotfix.HTutorialManager tutorial;

	public static hotfix.HPurchaseControl purchase;
	public static HCheckConfigControl checkConfig;
	public static HGameResourceInfoControl resourceInfo;
	/// <summary>
	/// 逻辑控制(文本替换等), the one BaseC holds
	/// </summary>
	public static BaseLogicControl logic => BaseC.logic;
}
