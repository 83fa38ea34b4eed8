/*
 * Binds the build item pre-sale screen's prefab to 51 typed wrapper fields. These cover the main
 * panel and its progress area, a buy popup with quantity controls and an input field, a preview
 * popup with its own scroll view, a prompt popup, effect anchor objects, a countdown element and a
 * join-activity button. init reads the exports of the root's UIElementComponent and wraps each
 * entry by position: it creates the wrapper, sets its name, initializes it on the exported
 * GameObject and registers it as a child. No popup is shown or hidden here; every wrapper is
 * simply bound once. The fields only exist after init, and each one depends on its fixed slot in
 * the prefab's export order.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// buildItemPreSaleUI(item预售界面整理)
/// </summary>
public class UIModel_buildItemPreSaleUI:UIModel
{
	/// <summary>
	/// allRoot/close(按钮组件)
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// allRoot/down/BtnGo(按钮组件)
	/// </summary>
	public UIButton BtnGo;

	/// <summary>
	/// allRoot/down/BtnPreview(按钮组件)
	/// </summary>
	public UIButton BtnPreview;

	/// <summary>
	/// allRoot/shopRoot/BtnShop(按钮组件)
	/// </summary>
	public UIButton BtnShop;

	/// <summary>
	/// allRoot/prosRoot/Text_integral(文本)
	/// </summary>
	public UIText Text_integral;

	/// <summary>
	/// allRoot/rewardRoot/bottomIcon/txt_bottomTip(文本框)
	/// </summary>
	public UIText txt_bottomTip;

	/// <summary>
	/// allRoot/rewardRoot/obj_timeOut(累计完成道具盲盒失败)
	/// </summary>
	public UIObject obj_timeOut;

	/// <summary>
	/// allRoot/rewardRoot/rewardTitle/txt_title(文本)
	/// </summary>
	public UIText txt_title;

	/// <summary>
	/// allRoot/rewardRoot/mask/Text_nowIntegral(文本)
	/// </summary>
	public UIText Text_nowIntegral;

	/// <summary>
	/// allRoot/shopRoot/Text_prompt(文本)
	/// </summary>
	public UIText Text_prompt;

	/// <summary>
	/// allRoot/shopRoot/RectImage_1(矩形添加图片组件)
	/// </summary>
	public UIImageLoader Image_bg;

	/// <summary>
	/// allRoot/prosRoot/Text_prosperity(文本)
	/// </summary>
	public UIText Text_prosperity;

	/// <summary>
	/// allRoot/down/fangrongdu(防止进入实力结界遮挡点击)
	/// </summary>
	public UIObject fangrongdu;

	/// <summary>
	/// allRoot/prosRoot/Button_help(按钮组件)
	/// </summary>
	public UIButton Button_help;

	/// <summary>
	/// allRoot/prosRoot/progressBar/img_progress(图片组件)
	/// </summary>
	public UIImage img_progress;

	/// <summary>
	/// allRoot/prosRoot/progress(图片组件)
	/// </summary>
	public UIImage progress;

	/// <summary>
	/// allRoot/prosRoot/progress/Text_endTip(文本)
	/// </summary>
	public UIText Text_endTip;

	/// <summary>
	/// allRoot/prosRoot/buyTips(购买弹窗)
	/// </summary>
	public UIObject buyTips;

	/// <summary>
	/// allRoot/prosRoot/buyTips/Button_buyClose(按钮组件)
	/// </summary>
	public UIButton Button_buyClose;

	/// <summary>
	/// allRoot/prosRoot/buyTips/Text_buyTittle(文本)
	/// </summary>
	public UIText Text_buyTittle;

	/// <summary>
	/// allRoot/prosRoot/buyTips/Text_buyTips(文本)
	/// </summary>
	public UIText Text_buyTips;

	/// <summary>
	/// allRoot/prosRoot/buyTips/Button_buy(按钮组件)
	/// </summary>
	public UIButton Button_buy;

	/// <summary>
	/// allRoot/prosRoot/buyTips/Text_price(文本)
	/// </summary>
	public UIText Text_price;

	/// <summary>
	/// allRoot/prosRoot/buyTips/bg/Text_num(文本)
	/// </summary>
	public UIText Text_num;

	/// <summary>
	/// allRoot/prosRoot/buyTips/bg/Button_add(按钮组件)
	/// </summary>
	public UIButton Button_add;

	/// <summary>
	/// allRoot/prosRoot/buyTips/bg/Button_minus(按钮组件)
	/// </summary>
	public UIButton Button_minus;

	/// <summary>
	/// allRoot/prosRoot/buyTips/bg/Button_max(按钮组件)
	/// </summary>
	public UIButton Button_max;

	/// <summary>
	/// allRoot/prosRoot/buyTips/bg/InputField(输入框)
	/// </summary>
	public UIInputField InputField;

	/// <summary>
	/// allRoot/prosRoot/giftRoot(礼物根节点)
	/// </summary>
	public UIObject giftRoot;

	/// <summary>
	/// (建造主界面预售item界面)
	/// </summary>
	public UIElement_buildItemPreSale buildItemPreSale;

	/// <summary>
	/// (商店购买)
	/// </summary>
	public UIText Text_shopBuy;

	/// <summary>
	/// previewTips(预览奖励弹窗)
	/// </summary>
	public UIObject previewTips;

	/// <summary>
	/// previewTips/Button_previewClose(按钮组件)
	/// </summary>
	public UIButton Button_previewClose;

	/// <summary>
	/// previewTips/Button_previewOK(按钮组件)
	/// </summary>
	public UIButton Button_previewOK;

	/// <summary>
	/// previewTips/Text_previewTitle(文本)
	/// </summary>
	public UIText Text_previewTitle;

	/// <summary>
	/// previewTips/Text_previewPrompt(文本)
	/// </summary>
	public UIText Text_previewPrompt;

	/// <summary>
	/// previewTips/Text_preview(文本)
	/// </summary>
	public UIText Text_preview;

	/// <summary>
	/// previewTips/sScroll_preview(滑动组件)
	/// </summary>
	public UISScrollView<UIElement_buildItemPreSaleItem> sScroll_preview;

	/// <summary>
	/// previewTips/barMask(遮罩)
	/// </summary>
	public UIObject barMask;

	/// <summary>
	/// allRoot/promptTips(提示弹窗)
	/// </summary>
	public UIObject promptTips;

	/// <summary>
	/// allRoot/promptTips/Text_promptTitle(文本)
	/// </summary>
	public UIText Text_promptTitle;

	/// <summary>
	/// allRoot/promptTips/Text_promptContent(文本)
	/// </summary>
	public UIText Text_promptContent;

	/// <summary>
	/// allRoot/promptTips/Text_promptTips(文本)
	/// </summary>
	public UIText Text_promptTips;

	/// <summary>
	/// allRoot/promptTips/Btn_promptOk(按钮组件)
	/// </summary>
	public UIButton Btn_promptOk;

	/// <summary>
	/// allRoot/promptTips/Btn_promptOk/Text_promptOk(文本)
	/// </summary>
	public UIText Text_promptOk;

	/// <summary>
	/// (Text_buy)
	/// </summary>
	public UIText Text_buy;

	/// <summary>
	/// (中心点)
	/// </summary>
	public UIObject effectCenter;

	/// <summary>
	/// (终止位置)
	/// </summary>
	public UIObject effectEndPos;

	/// <summary>
	/// head/node_time2(活动倒计时2)
	/// </summary>
	public UIElement_node_time2 node_time2;

	/// <summary>
	/// rewardRoot/Button_joinActivity(按钮组件)
	/// </summary>
	public UIButton Button_joinActivity;

	/// <summary>
	/// rewardRoot/Button_joinActivity/Text_joinActivity(文本)
	/// </summary>
	public UIText Text_joinActivity;

	/// <summary>
	/// Calls base.init on the root before any child is bound, then walks exports 0 through 50 in a
	/// fixed sequence. The highest index read is 50 (Text_joinActivity), so the exports array must
	/// hold at least 51 entries or the access throws. A missing UIElementComponent makes
	/// GetComponent return null, and reading exports then throws before any field is assigned.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Every later line indexes this one array. Adding, removing or reordering an export on the
		// prefab shifts each following field onto a different GameObject. For example, an extra
		// entry at slot 17 would give buyTips the object meant for Button_buyClose, and so on down
		// to index 50.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		// Exports 0 to 16 mix nodes from down, shopRoot, prosRoot and rewardRoot. They are ordered
		// by the export list, not grouped by parent. For instance, Text_integral under prosRoot is
		// 4, txt_bottomTip under rewardRoot is 5, and Text_prosperity under prosRoot is 11.
		Button_close=new UIButton();
		Button_close.name="Button_close";//testNoUse
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		BtnGo=new UIButton();
		BtnGo.name="BtnGo";//testNoUse
		BtnGo.init(infos[1].obj);
		registChild(BtnGo);
		BtnPreview=new UIButton();
		BtnPreview.name="BtnPreview";//testNoUse
		BtnPreview.init(infos[2].obj);
		registChild(BtnPreview);
		BtnShop=new UIButton();
		BtnShop.name="BtnShop";//testNoUse
		BtnShop.init(infos[3].obj);
		registChild(BtnShop);
		Text_integral=new UIText();
		Text_integral.name="Text_integral";//testNoUse
		Text_integral.init(infos[4].obj);
		registChild(Text_integral);
		txt_bottomTip=new UIText();
		txt_bottomTip.name="txt_bottomTip";//testNoUse
		txt_bottomTip.init(infos[5].obj);
		registChild(txt_bottomTip);
		obj_timeOut=new UIObject();
		obj_timeOut.name="obj_timeOut";//testNoUse
		obj_timeOut.init(infos[6].obj);
		registChild(obj_timeOut);
		txt_title=new UIText();
		txt_title.name="txt_title";//testNoUse
		txt_title.init(infos[7].obj);
		registChild(txt_title);
		Text_nowIntegral=new UIText();
		Text_nowIntegral.name="Text_nowIntegral";//testNoUse
		Text_nowIntegral.init(infos[8].obj);
		registChild(Text_nowIntegral);
		Text_prompt=new UIText();
		Text_prompt.name="Text_prompt";//testNoUse
		Text_prompt.init(infos[9].obj);
		registChild(Text_prompt);
		// The path names this node RectImage_1, but the field and the name assigned here are both
		// Image_bg. The wrapper is a loader type, UIImageLoader, not a plain UIImage.
		Image_bg=new UIImageLoader();
		Image_bg.name="Image_bg";//testNoUse
		Image_bg.init(infos[10].obj);
		registChild(Image_bg);
		Text_prosperity=new UIText();
		Text_prosperity.name="Text_prosperity";//testNoUse
		Text_prosperity.init(infos[11].obj);
		registChild(Text_prosperity);
		fangrongdu=new UIObject();
		fangrongdu.name="fangrongdu";//testNoUse
		fangrongdu.init(infos[12].obj);
		registChild(fangrongdu);
		Button_help=new UIButton();
		Button_help.name="Button_help";//testNoUse
		Button_help.init(infos[13].obj);
		registChild(Button_help);
		// img_progress and progress are both plain UIImage wrappers on different nodes, exports 14
		// and 15. Text_endTip, a child of progress, is bound on its own as export 16.
		img_progress=new UIImage();
		img_progress.name="img_progress";//testNoUse
		img_progress.init(infos[14].obj);
		registChild(img_progress);
		progress=new UIImage();
		progress.name="progress";//testNoUse
		progress.init(infos[15].obj);
		registChild(progress);
		Text_endTip=new UIText();
		Text_endTip.name="Text_endTip";//testNoUse
		Text_endTip.init(infos[16].obj);
		registChild(Text_endTip);
		// The buy popup takes exports 17 to 27. That range covers the popup root, its close
		// button, title, tips text, buy button, price text, count text, the add, minus and max
		// buttons, and the input field. Each child has its own export instead of being found under
		// buyTips.
		buyTips=new UIObject();
		buyTips.name="buyTips";//testNoUse
		buyTips.init(infos[17].obj);
		registChild(buyTips);
		Button_buyClose=new UIButton();
		Button_buyClose.name="Button_buyClose";//testNoUse
		Button_buyClose.init(infos[18].obj);
		registChild(Button_buyClose);
		Text_buyTittle=new UIText();
		Text_buyTittle.name="Text_buyTittle";//testNoUse
		Text_buyTittle.init(infos[19].obj);
		registChild(Text_buyTittle);
		Text_buyTips=new UIText();
		Text_buyTips.name="Text_buyTips";//testNoUse
		Text_buyTips.init(infos[20].obj);
		registChild(Text_buyTips);
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";//testNoUse
		Button_buy.init(infos[21].obj);
		registChild(Button_buy);
		Text_price=new UIText();
		Text_price.name="Text_price";//testNoUse
		Text_price.init(infos[22].obj);
		registChild(Text_price);
		Text_num=new UIText();
		Text_num.name="Text_num";//testNoUse
		Text_num.init(infos[23].obj);
		registChild(Text_num);
		Button_add=new UIButton();
		Button_add.name="Button_add";//testNoUse
		Button_add.init(infos[24].obj);
		registChild(Button_add);
		Button_minus=new UIButton();
		Button_minus.name="Button_minus";//testNoUse
		Button_minus.init(infos[25].obj);
		registChild(Button_minus);
		Button_max=new UIButton();
		Button_max.name="Button_max";//testNoUse
		Button_max.init(infos[26].obj);
		registChild(Button_max);
		// The input field shares the buy popup's bg parent with Text_num and the add, minus and
		// max buttons. It is bound as export 27, the last slot of the buy popup group.
		InputField=new UIInputField();
		InputField.name="InputField";//testNoUse
		InputField.init(infos[27].obj);
		registChild(InputField);
		// giftRoot, at index 28, is under prosRoot but outside buyTips, so it closes the buy-popup
		// range rather than belonging to it.
		giftRoot=new UIObject();
		giftRoot.name="giftRoot";//testNoUse
		giftRoot.init(infos[28].obj);
		registChild(giftRoot);
		// At index 29 the exported object is wrapped as a whole child element,
		// UIElement_buildItemPreSale, rather than a basic wrapper. Its own inner parts are bound
		// by that element's init, not by this method.
		buildItemPreSale=new UIElement_buildItemPreSale();
		buildItemPreSale.name="buildItemPreSale";//testNoUse
		buildItemPreSale.init(infos[29].obj);
		registChild(buildItemPreSale);
		Text_shopBuy=new UIText();
		Text_shopBuy.name="Text_shopBuy";//testNoUse
		Text_shopBuy.init(infos[30].obj);
		registChild(Text_shopBuy);
		// The preview popup takes exports 31 to 38. Their paths begin at previewTips rather than
		// allRoot, and the group ends with the scroll view at 37 and barMask at 38.
		previewTips=new UIObject();
		previewTips.name="previewTips";//testNoUse
		previewTips.init(infos[31].obj);
		registChild(previewTips);
		Button_previewClose=new UIButton();
		Button_previewClose.name="Button_previewClose";//testNoUse
		Button_previewClose.init(infos[32].obj);
		registChild(Button_previewClose);
		Button_previewOK=new UIButton();
		Button_previewOK.name="Button_previewOK";//testNoUse
		Button_previewOK.init(infos[33].obj);
		registChild(Button_previewOK);
		Text_previewTitle=new UIText();
		Text_previewTitle.name="Text_previewTitle";//testNoUse
		Text_previewTitle.init(infos[34].obj);
		registChild(Text_previewTitle);
		Text_previewPrompt=new UIText();
		Text_previewPrompt.name="Text_previewPrompt";//testNoUse
		Text_previewPrompt.init(infos[35].obj);
		registChild(Text_previewPrompt);
		Text_preview=new UIText();
		Text_preview.name="Text_preview";//testNoUse
		Text_preview.init(infos[36].obj);
		registChild(Text_preview);
		// The preview scroll view is generic over UIElement_buildItemPreSaleItem. It receives a
		// factory that builds a new item element on each call, and the factory is set before init
		// runs on export 37.
		sScroll_preview=new UISScrollView<UIElement_buildItemPreSaleItem>();
		sScroll_preview.setCreateFunc(()=>new UIElement_buildItemPreSaleItem());
		sScroll_preview.name="sScroll_preview";//testNoUse
		sScroll_preview.init(infos[37].obj);
		registChild(sScroll_preview);
		barMask=new UIObject();
		barMask.name="barMask";//testNoUse
		barMask.init(infos[38].obj);
		registChild(barMask);
		// The prompt popup takes exports 39 to 44: its root, title, content, tips text, OK button
		// and the OK button's label.
		promptTips=new UIObject();
		promptTips.name="promptTips";//testNoUse
		promptTips.init(infos[39].obj);
		registChild(promptTips);
		Text_promptTitle=new UIText();
		Text_promptTitle.name="Text_promptTitle";//testNoUse
		Text_promptTitle.init(infos[40].obj);
		registChild(Text_promptTitle);
		Text_promptContent=new UIText();
		Text_promptContent.name="Text_promptContent";//testNoUse
		Text_promptContent.init(infos[41].obj);
		registChild(Text_promptContent);
		Text_promptTips=new UIText();
		Text_promptTips.name="Text_promptTips";//testNoUse
		Text_promptTips.init(infos[42].obj);
		registChild(Text_promptTips);
		Btn_promptOk=new UIButton();
		Btn_promptOk.name="Btn_promptOk";//testNoUse
		Btn_promptOk.init(infos[43].obj);
		registChild(Btn_promptOk);
		Text_promptOk=new UIText();
		Text_promptOk.name="Text_promptOk";//testNoUse
		Text_promptOk.init(infos[44].obj);
		registChild(Text_promptOk);
		// Text_buy, at index 45, has no path in its summary, so its place in the hierarchy cannot
		// be read from this class.
		Text_buy=new UIText();
		Text_buy.name="Text_buy";//testNoUse
		Text_buy.init(infos[45].obj);
		registChild(Text_buy);
		// effectCenter and effectEndPos, exports 46 and 47, are plain UIObject wrappers used only
		// as anchors. Nothing in init reads their positions.
		effectCenter=new UIObject();
		effectCenter.name="effectCenter";//testNoUse
		effectCenter.init(infos[46].obj);
		registChild(effectCenter);
		effectEndPos=new UIObject();
		effectEndPos.name="effectEndPos";//testNoUse
		effectEndPos.init(infos[47].obj);
		registChild(effectEndPos);
		// Export 48 is wrapped as the child element UIElement_node_time2. Its internal binding is
		// left to that element's own init.
		node_time2=new UIElement_node_time2();
		node_time2.name="node_time2";//testNoUse
		node_time2.init(infos[48].obj);
		registChild(node_time2);
		// The join-activity button and its label are the last two exports, 49 and 50.
		// Text_joinActivity completes the 51-entry sequence this init expects.
		Button_joinActivity=new UIButton();
		Button_joinActivity.name="Button_joinActivity";//testNoUse
		Button_joinActivity.init(infos[49].obj);
		registChild(Button_joinActivity);
		Text_joinActivity=new UIText();
		Text_joinActivity.name="Text_joinActivity";//testNoUse
		Text_joinActivity.init(infos[50].obj);
		registChild(Text_joinActivity);
	}
}
