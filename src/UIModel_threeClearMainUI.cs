using ShineEngine;

/// <summary>
/// 羊了个羊主界面
/// 2020/9/15
/// </summary>
public class UIModel_threeClearMainUI:UIModel
{
	/// <summary>
	/// 主界面(0)
	/// </summary>
	public UIObject mainView;
	
	/// <summary>
	/// 边框svg
	/// adapt:AdaptSYLG_com_kuang
	/// </summary>
	public UIObject border;
	
	/// <summary>
	/// 左上角三角大svg
	/// adapt:AdaptSYLG_com_biao
	/// </summary>
	public UIObject sanjiao;
	
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public UIButton menubtn;
	
	/// <summary>
	/// set按钮
	/// adapt:AdaptSYLG_com_set
	/// </summary>
	public UIButton Button_Set;
	
	/// <summary>
	/// 关卡
	/// </summary>
	public UIObject level;
	
	/// <summary>
	/// 关卡计数(0)
	/// </summary>
	public UIObject count;
	
	/// <summary>
	/// 关卡计数文本
	/// </summary>
	public UIText countText;
	
	/// <summary>
	/// 四叶草
	/// </summary>
	public UIObject itemsZone;

	/// <summary>
	/// 展开四叶草按钮
	/// </summary>
	public UIButton Button_CollectTips;

	/// <summary>
	/// 右侧框背景,用来对齐距离
	/// </summary>
	public UIImage rightBg;
	
	/// <summary>
	/// 收集道具列表UI
	/// prefab:GameCoin/GameCoin/Level/Common/itemCollectList
	/// </summary>
	public UIElement_itemCollectList itemCollectList;
	
	/// <summary>
	/// 展开四叶草背景
	/// </summary>
	public UIImage Image_collectTipsBg;
	
	/// <summary>
	/// Drop panel. SetCollectTipsActive scales it in and out, and its activeSelf is read as the
	/// open state.
	/// </summary>
	public UIObject collectTips;
	
	/// <summary>
	/// 获得道具土图
	/// </summary>
	public UIImage item1;
	
	/// <summary>
	/// 获得四叶草数量
	/// </summary>
	public UIText Text_clover;
	
	/// <summary>
	/// 获得道具数量
	/// </summary>
	public UIText Text_collect;
	
	/// <summary>
	/// assets/_Art/Atlas/CitTopImage.asset
	/// </summary>
	public UIImageLoader cloverIcon;
	
	/// <summary>
	/// 游戏背景1
	/// </summary>
	public UIRawImageBase Background;
	
	/// <summary>
	/// 游戏画布
	/// </summary>
	public UIObject gameTrans;
	
	/// <summary>
	/// 道具槽
	/// prefab:Common/Item/threeClearProps
	/// </summary>
	public UIElement_threeClearProps threeClearProps;
	
	/// <summary>
	/// 道具展示-猫
	/// </summary>
	public UIImage PoorCat;
	
	public UIText Text_next;
	
	public UIText Text_next1;
	
	/// <summary>
	/// 撤销道具按钮
	/// prefab:Common/Item/threeClearPropBtn
	/// </summary>
	public UIElement_threeClearPropBtn threeClearPropBtn_undo;
	
	/// <summary>
	/// 提示道具按钮
	/// prefab:Common/Item/threeClearPropBtn
	/// </summary>
	public UIElement_threeClearPropBtn threeClearPropBtn_hint;
	
	/// <summary>
	/// 洗牌道具按钮
	/// prefab:Common/Item/threeClearPropBtn
	/// </summary>
	public UIElement_threeClearPropBtn threeClearPropBtn_shuffle;
	

}
