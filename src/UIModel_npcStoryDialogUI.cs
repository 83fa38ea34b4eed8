/*
 * Binds the dialog prefab's exported objects to typed fields. init runs the UIModel base setup,
 * fetches the exports array from the root's UIElementComponent and assigns slots 0 through 32 in
 * order. Besides ShineEngine wrappers, several fields use UIElement_ types, which are built and
 * wired the same way: constructed, named after the field, initialised with their exported
 * GameObject and passed to registChild. Because binding is by index, the order of these blocks
 * must match the prefab's export order.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIModel_npcStoryDialogUI : ShineEngine.UIModel
{
	/// <summary>
	/// All fields are null until init assigns them, and each is written once per init call.
	/// </summary>
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject bottom_border;
	public ShineEngine.UIButton bottom_border_Button_skip;
	public ShineEngine.UIObject bottom_npcl;
	public ShineEngine.UIRawImageLoader background;
	public ShineEngine.UIText bottom_border_Text_blue;
	public ShineEngine.UIImage bottom_border_Image_arrow;
	public ShineEngine.UIText bottom_border_Text_namel;
	public ShineEngine.UIImage bottom_border_Image_titlel;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIImage blackUp;
	public ShineEngine.UIImage blackBottom;
	/// <summary>
	/// This model holds seven UIButton fields: bottom_border_Button_skip, btn, btnClose, sure,
	/// cancel, Skip and btn_history.
	/// </summary>
	public ShineEngine.UIButton btn;
	public UIElement_npcStoryExpression expression;
	public UIElement_npcStoryOption option;
	public ShineEngine.UIObject webchat;
	public ShineEngine.UIText SkipText;
	public ShineEngine.UIRawImageLoader tipsTexture;
	public ShineEngine.UIButton btnClose;
	public ShineEngine.UIButton sure;
	public ShineEngine.UIButton cancel;
	public ShineEngine.UISkeletonGraphicLoader npcl1;
	/// <summary>
	/// The three npcStory_Npc fields share one type and differ only in slot (22, 23, 24) and name,
	/// so swapping their exports swaps which field drives which object.
	/// </summary>
	public UIElement_npcStory_Npc npcStory_Npc1;
	public UIElement_npcStory_Npc npcStory_Npc2;
	public UIElement_npcStory_Npc npcStory_Npc3;
	public ShineEngine.UIImage border_Image_bg;
	public ShineEngine.UIRawImageLoader showWardrobe;
	/// <summary>
	/// Skip is a separate UIButton from bottom_border_Button_skip; they bind slots 27 and 2
	/// respectively.
	/// </summary>
	public ShineEngine.UIButton Skip;
	public ShineEngine.UIRawImage clothesRawImage;
	public UIElement_npcStoryScore npcStoryScore;
	public UIElement_npcStoryOptionGiftPack npcStoryOptionGiftPack;
	public ShineEngine.UIButton btn_history;
	public UIElement_npcStoryMemory npcStoryMemory;
	/// <summary>
	/// Needs an exports array of at least 33 entries, since the highest index read is 32. A shorter
	/// array makes init throw IndexOutOfRangeException partway through, leaving the fields after
	/// the failing slot null. The custom UIElement_ children are initialised in the middle of the
	/// sequence, so an exception from one of their init calls also stops the rest.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// If obj lacks a UIElementComponent, GetComponent yields null and this line throws
		// NullReferenceException.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Slot 0 feeds bottom, and every later block takes the next index, so inserting an export
		// in the prefab shifts all following fields by one.
		this.bottom = new ShineEngine.UIObject();
		this.bottom.name = "bottom";
		this.bottom.init(exports[0].obj);
		this.registChild(this.bottom);
		this.bottom_border = new ShineEngine.UIObject();
		this.bottom_border.name = "bottom_border";
		this.bottom_border.init(exports[1].obj);
		this.registChild(this.bottom_border);
		this.bottom_border_Button_skip = new ShineEngine.UIButton();
		this.bottom_border_Button_skip.name = "bottom_border_Button_skip";
		this.bottom_border_Button_skip.init(exports[2].obj);
		this.registChild(this.bottom_border_Button_skip);
		this.bottom_npcl = new ShineEngine.UIObject();
		this.bottom_npcl.name = "bottom_npcl";
		this.bottom_npcl.init(exports[3].obj);
		this.registChild(this.bottom_npcl);
		this.background = new ShineEngine.UIRawImageLoader();
		this.background.name = "background";
		this.background.init(exports[4].obj);
		this.registChild(this.background);
		this.bottom_border_Text_blue = new ShineEngine.UIText();
		this.bottom_border_Text_blue.name = "bottom_border_Text_blue";
		this.bottom_border_Text_blue.init(exports[5].obj);
		this.registChild(this.bottom_border_Text_blue);
		this.bottom_border_Image_arrow = new ShineEngine.UIImage();
		this.bottom_border_Image_arrow.name = "bottom_border_Image_arrow";
		this.bottom_border_Image_arrow.init(exports[6].obj);
		this.registChild(this.bottom_border_Image_arrow);
		this.bottom_border_Text_namel = new ShineEngine.UIText();
		this.bottom_border_Text_namel.name = "bottom_border_Text_namel";
		this.bottom_border_Text_namel.init(exports[7].obj);
		this.registChild(this.bottom_border_Text_namel);
		this.bottom_border_Image_titlel = new ShineEngine.UIImage();
		this.bottom_border_Image_titlel.name = "bottom_border_Image_titlel";
		this.bottom_border_Image_titlel.init(exports[8].obj);
		this.registChild(this.bottom_border_Image_titlel);
		this.animator = new ShineEngine.UIObject();
		this.animator.name = "animator";
		this.animator.init(exports[9].obj);
		this.registChild(this.animator);
		this.blackUp = new ShineEngine.UIImage();
		this.blackUp.name = "blackUp";
		this.blackUp.init(exports[10].obj);
		this.registChild(this.blackUp);
		this.blackBottom = new ShineEngine.UIImage();
		this.blackBottom.name = "blackBottom";
		this.blackBottom.init(exports[11].obj);
		this.registChild(this.blackBottom);
		this.btn = new ShineEngine.UIButton();
		this.btn.name = "btn";
		this.btn.init(exports[12].obj);
		this.registChild(this.btn);
		// expression is the first UIElement_ child, at slot 13; it gets the same name, init and
		// registChild treatment as the engine wrappers.
		this.expression = new UIElement_npcStoryExpression();
		this.expression.name = "expression";
		this.expression.init(exports[13].obj);
		this.registChild(this.expression);
		this.option = new UIElement_npcStoryOption();
		this.option.name = "option";
		this.option.init(exports[14].obj);
		this.registChild(this.option);
		this.webchat = new ShineEngine.UIObject();
		this.webchat.name = "webchat";
		this.webchat.init(exports[15].obj);
		this.registChild(this.webchat);
		this.SkipText = new ShineEngine.UIText();
		this.SkipText.name = "SkipText";
		this.SkipText.init(exports[16].obj);
		this.registChild(this.SkipText);
		this.tipsTexture = new ShineEngine.UIRawImageLoader();
		this.tipsTexture.name = "tipsTexture";
		this.tipsTexture.init(exports[17].obj);
		this.registChild(this.tipsTexture);
		this.btnClose = new ShineEngine.UIButton();
		this.btnClose.name = "btnClose";
		this.btnClose.init(exports[18].obj);
		this.registChild(this.btnClose);
		this.sure = new ShineEngine.UIButton();
		this.sure.name = "sure";
		this.sure.init(exports[19].obj);
		this.registChild(this.sure);
		this.cancel = new ShineEngine.UIButton();
		this.cancel.name = "cancel";
		this.cancel.init(exports[20].obj);
		this.registChild(this.cancel);
		this.npcl1 = new ShineEngine.UISkeletonGraphicLoader();
		this.npcl1.name = "npcl1";
		this.npcl1.init(exports[21].obj);
		this.registChild(this.npcl1);
		this.npcStory_Npc1 = new UIElement_npcStory_Npc();
		this.npcStory_Npc1.name = "npcStory_Npc1";
		this.npcStory_Npc1.init(exports[22].obj);
		this.registChild(this.npcStory_Npc1);
		this.npcStory_Npc2 = new UIElement_npcStory_Npc();
		this.npcStory_Npc2.name = "npcStory_Npc2";
		this.npcStory_Npc2.init(exports[23].obj);
		this.registChild(this.npcStory_Npc2);
		this.npcStory_Npc3 = new UIElement_npcStory_Npc();
		this.npcStory_Npc3.name = "npcStory_Npc3";
		this.npcStory_Npc3.init(exports[24].obj);
		this.registChild(this.npcStory_Npc3);
		this.border_Image_bg = new ShineEngine.UIImage();
		this.border_Image_bg.name = "border_Image_bg";
		this.border_Image_bg.init(exports[25].obj);
		this.registChild(this.border_Image_bg);
		this.showWardrobe = new ShineEngine.UIRawImageLoader();
		this.showWardrobe.name = "showWardrobe";
		this.showWardrobe.init(exports[26].obj);
		this.registChild(this.showWardrobe);
		this.Skip = new ShineEngine.UIButton();
		this.Skip.name = "Skip";
		this.Skip.init(exports[27].obj);
		this.registChild(this.Skip);
		// clothesRawImage is a plain UIRawImage, not a loader like showWardrobe at slot 26.
		this.clothesRawImage = new ShineEngine.UIRawImage();
		this.clothesRawImage.name = "clothesRawImage";
		this.clothesRawImage.init(exports[28].obj);
		this.registChild(this.clothesRawImage);
		this.npcStoryScore = new UIElement_npcStoryScore();
		this.npcStoryScore.name = "npcStoryScore";
		this.npcStoryScore.init(exports[29].obj);
		this.registChild(this.npcStoryScore);
		// npcStoryScore and npcStoryOptionGiftPack take slots 29 and 30, followed by btn_history
		// at 31 and npcStoryMemory at 32.
		this.npcStoryOptionGiftPack = new UIElement_npcStoryOptionGiftPack();
		this.npcStoryOptionGiftPack.name = "npcStoryOptionGiftPack";
		this.npcStoryOptionGiftPack.init(exports[30].obj);
		this.registChild(this.npcStoryOptionGiftPack);
		this.btn_history = new ShineEngine.UIButton();
		this.btn_history.name = "btn_history";
		this.btn_history.init(exports[31].obj);
		this.registChild(this.btn_history);
		// npcStoryMemory at slot 32 is the last binding; new fields take slot 33 onward.
		this.npcStoryMemory = new UIElement_npcStoryMemory();
		this.npcStoryMemory.name = "npcStoryMemory";
		this.npcStoryMemory.init(exports[32].obj);
		this.registChild(this.npcStoryMemory);
	}
}
