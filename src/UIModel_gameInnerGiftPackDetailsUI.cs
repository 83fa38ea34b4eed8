/*
 * Binds a gift pack details dialog. init reads ten exported objects from the root's
 * UIElementComponent and wraps them as six texts, two buttons, an image loader and a container.
 * Each wrapper is registered as a child. Wrappers are matched to exports purely by position, so
 * txtItemNum and txtCostNum are told apart only by their slots, 5 and 6.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerGiftPackDetailsUI:UIModel
{
	/** 标题 */
	public UIText txtTitle;
	/** 关闭按钮 */
	public UIButton btnClose;
	/** 购买按钮 */
	public UIButton btnBuy;
	/** 剩余时间 */
	public UIText txtCD;
	/** 图片 */
	public UIImageLoader imgItem;
	/** 道具数量 */
	public UIText txtItemNum;
	/** 道具数量 */
	public UIText txtCostNum;
	/** 显示内容 */
	public UIText txtContent;
	/** 充值时间 */
	public UIObject imgCD;
	/** 卡牌数量 */
	public UIText Text_addCardNum;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// At least ten exports are needed, since Text_addCardNum reads the last one, arr[9].
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		txtTitle=new UIText();
		txtTitle.name="txtTitle";
		txtTitle.init(arr[0].obj);
		registChild(txtTitle);
		btnClose=new UIButton();
		btnClose.name="btnClose";
		btnClose.init(arr[1].obj);
		registChild(btnClose);
		btnBuy=new UIButton();
		btnBuy.name="btnBuy";
		btnBuy.init(arr[2].obj);
		registChild(btnBuy);
		txtCD=new UIText();
		txtCD.name="txtCD";
		txtCD.init(arr[3].obj);
		registChild(txtCD);
		imgItem=new UIImageLoader();
		imgItem.name="imgItem";
		imgItem.init(arr[4].obj);
		registChild(imgItem);
		txtItemNum=new UIText();
		txtItemNum.name="txtItemNum";
		txtItemNum.init(arr[5].obj);
		registChild(txtItemNum);
		txtCostNum=new UIText();
		txtCostNum.name="txtCostNum";
		txtCostNum.init(arr[6].obj);
		registChild(txtCostNum);
		txtContent=new UIText();
		txtContent.name="txtContent";
		txtContent.init(arr[7].obj);
		registChild(txtContent);
		// imgCD is wrapped as a plain UIObject rather than an image type, so it is handled as a
		// container.
		imgCD=new UIObject();
		imgCD.name="imgCD";
		imgCD.init(arr[8].obj);
		registChild(imgCD);
		Text_addCardNum=new UIText();
		Text_addCardNum.name="Text_addCardNum";
		Text_addCardNum.init(arr[9].obj);
		registChild(Text_addCardNum);
	}
	
	public UIModel_gameInnerGiftPackDetailsUI()
	{
		
	}
}
