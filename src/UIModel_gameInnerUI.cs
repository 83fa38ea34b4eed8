/*
 * Binds a fixed list of exported scene objects to typed UI wrapper fields for one screen model.
 * init takes the root GameObject and calls the base UIModel.init. It then reads the exports array
 * of the UIElementComponent on that object and walks it by position, from index 0 to 49. For each
 * slot it creates a wrapper of the field's declared type, names it after the field, initialises it
 * with the exported object and passes it to registChild. Every field stays null until init has
 * run, and what each field wraps depends only on the order of the exports array, so that array and
 * this code must change together.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// gameInnerUI
/// <summary>
public class UIModel_gameInnerUI:UIModel
{
	/// <summary>
	/// Only init assigns these fields. Each one takes one fixed export index, in declaration order:
	/// ButtonSet takes index 0, each following field takes the next index, and itemCollectFlyItem
	/// takes 49.
	/// </summary>
	public UIButton ButtonSet;
	/// <summary>
	/// A plain UIObject at index 1. It is a separate wrapper from propCard_wild, which comes from
	/// index 2.
	/// </summary>
	public UIObject propCard;
	/// <summary>
	/// Uses the UIElement_propCard type rather than UIObject, so it is built and initialised
	/// through that type at index 2.
	/// </summary>
	public UIElement_propCard propCard_wild;
	public UIObject root;
	public UIElement_gameInnerGiftPackMoreCards GiftPackMoreCards;
	public UIObject bottom;
	public UIObject BottomAll;
	public UIObject BottomAll_EndGame;
	public UIButton BottomAll_EndGame_Button;
	public UIObject BottomAll_UndoRoot;
	public UIObject BottomAll_UndoRoot_UndoAnim;
	public UIObject BottomAll_UndoRoot_UndoAnim_Fg_undo;
	/// <summary>
	/// The undo group spans indices 9 to 18. Text, button and container wrappers are interleaved,
	/// so each field's declared type has to match the component on the exported object at its own
	/// index.
	/// </summary>
	public UIText BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime;
	public UIObject BottomAll_UndoRoot_UndoAnim_Fg_undo_text;
	public UIButton BottomAll_UndoRoot_UndoAnim_Fg_undo_Button;
	public UIText BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText;
	public UIObject BottomAll_UndoRoot_UndoAnim_Fg_free;
	public UIText BottomAll_UndoRoot_UndoAnim_Fg_free_Count;
	public UIButton BottomAll_UndoRoot_UndoAnim_Fg_free_Button;
	public UIObject BottomAll_AdUndo;
	/// <summary>
	/// Declared as UIButton, unlike the other fields ending in _root (AdMoreCards, CloverMoreCards,
	/// GPMoreCards), which are plain UIObject containers.
	/// </summary>
	public UIButton BottomAll_AdUndo_root;
	public UIElement_gameInnerMoreCards BottomAll_MoreCards;
	public UIObject BottomAll_AdMoreCards_root;
	public UIButton BottomAll_AdMoreCards_root_btn;
	public UIImage BottomAll_AdMoreCards_root_btn_bg5;
	public UIObject BottomAll_CloverMoreCards_root;
	public UIButton BottomAll_CloverMoreCards_root_btn;
	public UIImage BottomAll_CloverMoreCards_root_btn_bg5;
	/// <summary>
	/// Closes the CloverMoreCards group, which spans indices 25 to 28. The ad group before it spans
	/// 22 to 24.
	/// </summary>
	public UIText BottomAll_CloverMoreCards_root_Coast_Coast;
	public UIObject slot;
	public UIImage slot_body;
	public UIImage slot_mouth;
	public UIObject slot_slotCard;
	/// <summary>
	/// wangqiu (index 33) and activity (index 34) sit between the slot group and the GPMoreCards
	/// group in the exports array.
	/// </summary>
	public UIObject wangqiu;
	public UIObject activity;
	public UIObject BottomAll_GPMoreCards_root;
	public UIImage BottomAll_GPMoreCards_bg5;
	/// <summary>
	/// Declared as UIImage, not UIButton, so index 37 is wrapped with the image wrapper even though
	/// the other MoreCards groups use a UIButton for their btn entry.
	/// </summary>
	public UIImage BottomAll_GPMoreCards_btn;
	public UIText BottomAll_GPMoreCards_TxtCD;
	public UIImage BottomAll_GPMoreCards_progressBar;
	/// <summary>
	/// The only UIImageLoader field, filled from index 40.
	/// </summary>
	public UIImageLoader BottomAll_GPMoreCards_DropItem;
	public UIElement_endGameStarGuarantee starGuarantee;
	public UIElement_gameInnerPresetProp PresetProp;
	public UIObject gameinnerMobileBoxItem;
	public UIImage spareListCount;
	public UIText Text_spareListCount;
	public UIElement_gameInnerCollectBag2 collectBag2;
	public UIElement_gameInnerMobile gameInnerMobile;
	public UIElement_gameInnerReward2 Reward2;
	public UIElement_itemCollectFlyItem itemCollectFlyItem;

	/// <summary>
	/// Must run before any field is read. Each call constructs new wrapper objects and overwrites
	/// every field, so a second call replaces the earlier wrappers instead of reusing them.
	/// </summary>
	public override void init(GameObject obj)
	{
		// Runs before any child wrapper is created or passed to registChild.
		base.init(obj);
		
		// GetComponent on obj's transform looks only at obj itself, so the UIElementComponent must
		// sit on that object. If it is missing, reading exports throws. The array needs at least
		// 50 entries; a shorter one throws IndexOutOfRangeException at the first missing index,
		// leaving the fields before it set and the rest null. Entries are matched by position
		// only, never by name.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every block below repeats four steps in this order: construct the wrapper, set its name
		// to the field name, init it with the exported object, then registChild. So each child is
		// registered only after it has been initialised.
		ButtonSet=new UIButton();
		ButtonSet.name="ButtonSet";
		// Indices are hard-coded. If one entry were inserted into the exports array ahead of index
		// 1, every later field would shift by one. For example, BottomAll_AdMoreCards_root_btn_bg5
		// at index 24 would receive the object that index 23 was meant to hold for
		// BottomAll_AdMoreCards_root_btn.
		ButtonSet.init(infos[0].obj);
		registChild(ButtonSet);
		
		propCard=new UIObject();
		propCard.name="propCard";
		propCard.init(infos[1].obj);
		registChild(propCard);
		
		propCard_wild=new UIElement_propCard();
		propCard_wild.name="propCard_wild";
		// The same four steps apply to UIElement types: the index and call order do not change,
		// only the constructed type does.
		propCard_wild.init(infos[2].obj);
		registChild(propCard_wild);
		
		root=new UIObject();
		root.name="root";
		root.init(infos[3].obj);
		registChild(root);
		
		GiftPackMoreCards=new UIElement_gameInnerGiftPackMoreCards();
		GiftPackMoreCards.name="GiftPackMoreCards";
		GiftPackMoreCards.init(infos[4].obj);
		registChild(GiftPackMoreCards);
		
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(infos[5].obj);
		registChild(bottom);
		
		BottomAll=new UIObject();
		BottomAll.name="BottomAll";
		BottomAll.init(infos[6].obj);
		registChild(BottomAll);
		
		BottomAll_EndGame=new UIObject();
		BottomAll_EndGame.name="BottomAll_EndGame";
		BottomAll_EndGame.init(infos[7].obj);
		registChild(BottomAll_EndGame);
		
		BottomAll_EndGame_Button=new UIButton();
		BottomAll_EndGame_Button.name="BottomAll_EndGame_Button";
		BottomAll_EndGame_Button.init(infos[8].obj);
		registChild(BottomAll_EndGame_Button);
		
		BottomAll_UndoRoot=new UIObject();
		BottomAll_UndoRoot.name="BottomAll_UndoRoot";
		BottomAll_UndoRoot.init(infos[9].obj);
		registChild(BottomAll_UndoRoot);
		
		BottomAll_UndoRoot_UndoAnim=new UIObject();
		BottomAll_UndoRoot_UndoAnim.name="BottomAll_UndoRoot_UndoAnim";
		BottomAll_UndoRoot_UndoAnim.init(infos[10].obj);
		registChild(BottomAll_UndoRoot_UndoAnim);
		
		BottomAll_UndoRoot_UndoAnim_Fg_undo=new UIObject();
		BottomAll_UndoRoot_UndoAnim_Fg_undo.name="BottomAll_UndoRoot_UndoAnim_Fg_undo";
		BottomAll_UndoRoot_UndoAnim_Fg_undo.init(infos[11].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_undo);
		
		BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime=new UIText();
		BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime.name="BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime";
		BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime.init(infos[12].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime);
		
		BottomAll_UndoRoot_UndoAnim_Fg_undo_text=new UIObject();
		BottomAll_UndoRoot_UndoAnim_Fg_undo_text.name="BottomAll_UndoRoot_UndoAnim_Fg_undo_text";
		BottomAll_UndoRoot_UndoAnim_Fg_undo_text.init(infos[13].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_undo_text);
		
		BottomAll_UndoRoot_UndoAnim_Fg_undo_Button=new UIButton();
		BottomAll_UndoRoot_UndoAnim_Fg_undo_Button.name="BottomAll_UndoRoot_UndoAnim_Fg_undo_Button";
		BottomAll_UndoRoot_UndoAnim_Fg_undo_Button.init(infos[14].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_undo_Button);
		
		BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText=new UIText();
		BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText.name="BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText";
		BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText.init(infos[15].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText);
		
		BottomAll_UndoRoot_UndoAnim_Fg_free=new UIObject();
		BottomAll_UndoRoot_UndoAnim_Fg_free.name="BottomAll_UndoRoot_UndoAnim_Fg_free";
		BottomAll_UndoRoot_UndoAnim_Fg_free.init(infos[16].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_free);
		
		BottomAll_UndoRoot_UndoAnim_Fg_free_Count=new UIText();
		BottomAll_UndoRoot_UndoAnim_Fg_free_Count.name="BottomAll_UndoRoot_UndoAnim_Fg_free_Count";
		BottomAll_UndoRoot_UndoAnim_Fg_free_Count.init(infos[17].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_free_Count);
		
		BottomAll_UndoRoot_UndoAnim_Fg_free_Button=new UIButton();
		BottomAll_UndoRoot_UndoAnim_Fg_free_Button.name="BottomAll_UndoRoot_UndoAnim_Fg_free_Button";
		BottomAll_UndoRoot_UndoAnim_Fg_free_Button.init(infos[18].obj);
		registChild(BottomAll_UndoRoot_UndoAnim_Fg_free_Button);
		
		BottomAll_AdUndo=new UIObject();
		BottomAll_AdUndo.name="BottomAll_AdUndo";
		BottomAll_AdUndo.init(infos[19].obj);
		registChild(BottomAll_AdUndo);
		
		BottomAll_AdUndo_root=new UIButton();
		BottomAll_AdUndo_root.name="BottomAll_AdUndo_root";
		BottomAll_AdUndo_root.init(infos[20].obj);
		registChild(BottomAll_AdUndo_root);
		
		// Index 21 is the shared MoreCards element. The ad (22–24), CloverMoreCards (25–28) and
		// GPMoreCards (35–40) entries are separate wrappers registered alongside it.
		BottomAll_MoreCards=new UIElement_gameInnerMoreCards();
		BottomAll_MoreCards.name="BottomAll_MoreCards";
		BottomAll_MoreCards.init(infos[21].obj);
		registChild(BottomAll_MoreCards);
		
		BottomAll_AdMoreCards_root=new UIObject();
		BottomAll_AdMoreCards_root.name="BottomAll_AdMoreCards_root";
		BottomAll_AdMoreCards_root.init(infos[22].obj);
		registChild(BottomAll_AdMoreCards_root);
		
		BottomAll_AdMoreCards_root_btn=new UIButton();
		BottomAll_AdMoreCards_root_btn.name="BottomAll_AdMoreCards_root_btn";
		BottomAll_AdMoreCards_root_btn.init(infos[23].obj);
		registChild(BottomAll_AdMoreCards_root_btn);
		
		BottomAll_AdMoreCards_root_btn_bg5=new UIImage();
		BottomAll_AdMoreCards_root_btn_bg5.name="BottomAll_AdMoreCards_root_btn_bg5";
		BottomAll_AdMoreCards_root_btn_bg5.init(infos[24].obj);
		registChild(BottomAll_AdMoreCards_root_btn_bg5);
		
		BottomAll_CloverMoreCards_root=new UIObject();
		BottomAll_CloverMoreCards_root.name="BottomAll_CloverMoreCards_root";
		BottomAll_CloverMoreCards_root.init(infos[25].obj);
		registChild(BottomAll_CloverMoreCards_root);
		
		BottomAll_CloverMoreCards_root_btn=new UIButton();
		BottomAll_CloverMoreCards_root_btn.name="BottomAll_CloverMoreCards_root_btn";
		BottomAll_CloverMoreCards_root_btn.init(infos[26].obj);
		registChild(BottomAll_CloverMoreCards_root_btn);
		
		BottomAll_CloverMoreCards_root_btn_bg5=new UIImage();
		BottomAll_CloverMoreCards_root_btn_bg5.name="BottomAll_CloverMoreCards_root_btn_bg5";
		BottomAll_CloverMoreCards_root_btn_bg5.init(infos[27].obj);
		registChild(BottomAll_CloverMoreCards_root_btn_bg5);
		
		BottomAll_CloverMoreCards_root_Coast_Coast=new UIText();
		BottomAll_CloverMoreCards_root_Coast_Coast.name="BottomAll_CloverMoreCards_root_Coast_Coast";
		BottomAll_CloverMoreCards_root_Coast_Coast.init(infos[28].obj);
		registChild(BottomAll_CloverMoreCards_root_Coast_Coast);
		
		// The slot group uses indices 29 to 32: the container first, then body, mouth and
		// slotCard.
		slot=new UIObject();
		slot.name="slot";
		slot.init(infos[29].obj);
		registChild(slot);
		
		slot_body=new UIImage();
		slot_body.name="slot_body";
		slot_body.init(infos[30].obj);
		registChild(slot_body);
		
		slot_mouth=new UIImage();
		slot_mouth.name="slot_mouth";
		slot_mouth.init(infos[31].obj);
		registChild(slot_mouth);
		
		slot_slotCard=new UIObject();
		slot_slotCard.name="slot_slotCard";
		slot_slotCard.init(infos[32].obj);
		registChild(slot_slotCard);
		
		wangqiu=new UIObject();
		wangqiu.name="wangqiu";
		wangqiu.init(infos[33].obj);
		registChild(wangqiu);
		
		activity=new UIObject();
		activity.name="activity";
		activity.init(infos[34].obj);
		registChild(activity);
		
		// The GPMoreCards group is read at indices 35 to 40, after slot, wangqiu and activity, not
		// next to the other BottomAll entries at 6 to 28. The BottomAll prefix says nothing about
		// array position.
		BottomAll_GPMoreCards_root=new UIObject();
		BottomAll_GPMoreCards_root.name="BottomAll_GPMoreCards_root";
		BottomAll_GPMoreCards_root.init(infos[35].obj);
		registChild(BottomAll_GPMoreCards_root);
		
		BottomAll_GPMoreCards_bg5=new UIImage();
		BottomAll_GPMoreCards_bg5.name="BottomAll_GPMoreCards_bg5";
		BottomAll_GPMoreCards_bg5.init(infos[36].obj);
		registChild(BottomAll_GPMoreCards_bg5);
		
		BottomAll_GPMoreCards_btn=new UIImage();
		BottomAll_GPMoreCards_btn.name="BottomAll_GPMoreCards_btn";
		BottomAll_GPMoreCards_btn.init(infos[37].obj);
		registChild(BottomAll_GPMoreCards_btn);
		
		BottomAll_GPMoreCards_TxtCD=new UIText();
		BottomAll_GPMoreCards_TxtCD.name="BottomAll_GPMoreCards_TxtCD";
		BottomAll_GPMoreCards_TxtCD.init(infos[38].obj);
		registChild(BottomAll_GPMoreCards_TxtCD);
		
		BottomAll_GPMoreCards_progressBar=new UIImage();
		BottomAll_GPMoreCards_progressBar.name="BottomAll_GPMoreCards_progressBar";
		BottomAll_GPMoreCards_progressBar.init(infos[39].obj);
		registChild(BottomAll_GPMoreCards_progressBar);
		
		// Built as UIImageLoader rather than UIImage, so its init receives index 40 through that
		// type.
		BottomAll_GPMoreCards_DropItem=new UIImageLoader();
		BottomAll_GPMoreCards_DropItem.name="BottomAll_GPMoreCards_DropItem";
		BottomAll_GPMoreCards_DropItem.init(infos[40].obj);
		registChild(BottomAll_GPMoreCards_DropItem);
		
		// The entries from 41 onward use UIElement types, except gameinnerMobileBoxItem (43),
		// spareListCount (44) and Text_spareListCount (45).
		starGuarantee=new UIElement_endGameStarGuarantee();
		starGuarantee.name="starGuarantee";
		starGuarantee.init(infos[41].obj);
		registChild(starGuarantee);
		
		PresetProp=new UIElement_gameInnerPresetProp();
		PresetProp.name="PresetProp";
		PresetProp.init(infos[42].obj);
		registChild(PresetProp);
		
		gameinnerMobileBoxItem=new UIObject();
		gameinnerMobileBoxItem.name="gameinnerMobileBoxItem";
		gameinnerMobileBoxItem.init(infos[43].obj);
		registChild(gameinnerMobileBoxItem);
		
		spareListCount=new UIImage();
		spareListCount.name="spareListCount";
		spareListCount.init(infos[44].obj);
		registChild(spareListCount);
		
		// Index 45 is a text wrapper that follows the image at index 44. Swapping those two
		// exports would hand each wrapper the other's object.
		Text_spareListCount=new UIText();
		Text_spareListCount.name="Text_spareListCount";
		Text_spareListCount.init(infos[45].obj);
		registChild(Text_spareListCount);
		
		collectBag2=new UIElement_gameInnerCollectBag2();
		collectBag2.name="collectBag2";
		collectBag2.init(infos[46].obj);
		registChild(collectBag2);
		
		gameInnerMobile=new UIElement_gameInnerMobile();
		gameInnerMobile.name="gameInnerMobile";
		gameInnerMobile.init(infos[47].obj);
		registChild(gameInnerMobile);
		
		Reward2=new UIElement_gameInnerReward2();
		Reward2.name="Reward2";
		Reward2.init(infos[48].obj);
		registChild(Reward2);
		
		// Index 49 is the last one read. Any exports past it are never wrapped or registered by
		// this model.
		itemCollectFlyItem=new UIElement_itemCollectFlyItem();
		itemCollectFlyItem.name="itemCollectFlyItem";
		itemCollectFlyItem.init(infos[49].obj);
		registChild(itemCollectFlyItem);
		
	}
}
