/// <summary>
/// Binds a prefab's GameObjects to typed ShineEngine UI wrappers, one class per element layout,
/// each deriving from ShineEngine.UIElement. Every init first runs the base UIElement init on the
/// given GameObject and then reads the exports array from the UIElementComponent on that object's
/// transform. For each field in turn it creates a wrapper, sets its name, calls init with the
/// export at a fixed array index and passes it to registChild. The index is the only link between a
/// field and its GameObject, so the exports order must match the assignment order. The classes
/// share no state.
/// </summary>
public class UIElement_battlePassProRoyalPassItem:ShineEngine.UIElement
{		public ShineEngine.UIText Text1;
		public ShineEngine.UIText Text_box;
		public ShineEngine.UIButton Button_buy;
		public ShineEngine.UIText Text_price;
		public ShineEngine.UIButton Button_help;
		public ShineEngine.UIText Text3;
		public ShineEngine.UIImage Image_add5;
		public ShineEngine.UIText Text_harvest;
		public ShineEngine.UIObject boxRoot;
		public ShineEngine.UIObject harvestRoot;
		public ShineEngine.UIImage Image_pass;
		public ShineEngine.UIImage Image_passBox;
		public ShineEngine.UIImage Image_best;
		/// <summary>
		/// Uses export indices 0 through 12 in field declaration order, so the component must
		/// export at least 13 objects; for example es[6] becomes Image_add5 and es[9] becomes
		/// harvestRoot.
		/// </summary>
		public override void init(UnityEngine.GameObject obj)
		{
			// The base init runs on the same GameObject before the exports are read or any child
			// wrapper exists.
			base.init(obj);
			// The exports array is read once into es; every child below takes its GameObject by
			// position in this array, never by looking up a name, so reordering exports silently
			// binds fields to the wrong objects.
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			// A new wrapper is created on each init call, so calling init twice replaces every
			// field with a fresh wrapper and calls registChild again for it.
			Text1=new ShineEngine.UIText();
			// Each child follows the same three steps: set its name, init it with its export, then
			// register it. The name always equals the field name.
			Text1.name="Text1";
			Text1.init(es[0].obj);
			// registChild is called only after the child's init, so the object passed in is
			// already bound to its GameObject.
			registChild(Text1);
			Text_box=new ShineEngine.UIText();
			Text_box.name="Text_box";
			Text_box.init(es[1].obj);
			registChild(Text_box);
			Button_buy=new ShineEngine.UIButton();
			Button_buy.name="Button_buy";
			Button_buy.init(es[2].obj);
			registChild(Button_buy);
			Text_price=new ShineEngine.UIText();
			Text_price.name="Text_price";
			Text_price.init(es[3].obj);
			registChild(Text_price);
			Button_help=new ShineEngine.UIButton();
			Button_help.name="Button_help";
			Button_help.init(es[4].obj);
			registChild(Button_help);
			Text3=new ShineEngine.UIText();
			Text3.name="Text3";
			Text3.init(es[5].obj);
			registChild(Text3);
			// Image_add5 is wrapped as a UIImage; the export at index 6 is handed to UIImage.init.
			Image_add5=new ShineEngine.UIImage();
			Image_add5.name="Image_add5";
			Image_add5.init(es[6].obj);
			registChild(Image_add5);
			Text_harvest=new ShineEngine.UIText();
			Text_harvest.name="Text_harvest";
			Text_harvest.init(es[7].obj);
			registChild(Text_harvest);
			// boxRoot and harvestRoot are plain UIObject wrappers at indices 8 and 9, between the
			// text and image fields.
			boxRoot=new ShineEngine.UIObject();
			boxRoot.name="boxRoot";
			boxRoot.init(es[8].obj);
			registChild(boxRoot);
			harvestRoot=new ShineEngine.UIObject();
			harvestRoot.name="harvestRoot";
			harvestRoot.init(es[9].obj);
			registChild(harvestRoot);
			Image_pass=new ShineEngine.UIImage();
			Image_pass.name="Image_pass";
			Image_pass.init(es[10].obj);
			registChild(Image_pass);
			Image_passBox=new ShineEngine.UIImage();
			Image_passBox.name="Image_passBox";
			Image_passBox.init(es[11].obj);
			registChild(Image_passBox);
			Image_best=new ShineEngine.UIImage();
			Image_best.name="Image_best";
			// es[12] is the highest index here. With only 12 exports this line throws
			// IndexOutOfRangeException after the first twelve fields are set, leaving Image_best
			// null.
			Image_best.init(es[12].obj);
			registChild(Image_best);
		}
}

/// <summary>
/// Binds nine exports, indices 0 to 8, in declaration order. Image_box at es[0] is a UIImageLoader
/// while Image_num at es[1] is a UIImage, so neighbouring exports go to different wrapper classes.
/// </summary>
public class UIElement_battlePassProSpecialReward:ShineEngine.UIElement
{		public ShineEngine.UIImageLoader Image_box;
		public ShineEngine.UIImage Image_num;
		public ShineEngine.UIText Text_num;
		public ShineEngine.UIObject groupScoreRoot;
		public ShineEngine.UISlider slider_groupScore;
		public ShineEngine.UIText Text_score;
		public ShineEngine.UIButton Button_claim;
		public ShineEngine.UIText Text_desc;
		public ShineEngine.UIText Text_reward_num;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			// Image_box is built as a UIImageLoader, not a UIImage, so es[0] is initialised
			// through that class.
			Image_box=new ShineEngine.UIImageLoader();
			Image_box.name="Image_box";
			Image_box.init(es[0].obj);
			registChild(Image_box);
			Image_num=new ShineEngine.UIImage();
			Image_num.name="Image_num";
			Image_num.init(es[1].obj);
			registChild(Image_num);
			Text_num=new ShineEngine.UIText();
			Text_num.name="Text_num";
			Text_num.init(es[2].obj);
			registChild(Text_num);
			groupScoreRoot=new ShineEngine.UIObject();
			groupScoreRoot.name="groupScoreRoot";
			groupScoreRoot.init(es[3].obj);
			registChild(groupScoreRoot);
			// slider_groupScore is the only UISlider in this document and takes es[4], right after
			// groupScoreRoot at es[3].
			slider_groupScore=new ShineEngine.UISlider();
			slider_groupScore.name="slider_groupScore";
			slider_groupScore.init(es[4].obj);
			registChild(slider_groupScore);
			Text_score=new ShineEngine.UIText();
			Text_score.name="Text_score";
			Text_score.init(es[5].obj);
			registChild(Text_score);
			Button_claim=new ShineEngine.UIButton();
			Button_claim.name="Button_claim";
			Button_claim.init(es[6].obj);
			registChild(Button_claim);
			Text_desc=new ShineEngine.UIText();
			Text_desc.name="Text_desc";
			Text_desc.init(es[7].obj);
			registChild(Text_desc);
			Text_reward_num=new ShineEngine.UIText();
			Text_reward_num.name="Text_reward_num";
			// es[8] is the last index read, so the component needs at least nine exports; with
			// eight, Text_reward_num stays null and init throws here.
			Text_reward_num.init(es[8].obj);
			registChild(Text_reward_num);
		}
}

/// <summary>
/// Binds fifteen exports, indices 0 to 14. Container fields and their inner images sit at separate
/// indices, for example Frame at es[1] and Frame_Image_frame at es[5], so each is bound on its own.
/// </summary>
public class UIElement_battlePassShop:ShineEngine.UIElement
{		public ShineEngine.UIObject item;
		public ShineEngine.UIObject Frame;
		public ShineEngine.UIObject Portrait;
		public ShineEngine.UIObject BSkin;
		public ShineEngine.UIText Text_num;
		public ShineEngine.UIImageLoader Frame_Image_frame;
		public ShineEngine.UIImageLoader item_Image_item;
		public ShineEngine.UIImageLoader Portrait_Image_head;
		public ShineEngine.UIImageLoader BSkin_Image_item;
		public ShineEngine.UIImage Image_check;
		public ShineEngine.UIImage Image_lock;
		public ShineEngine.UIButton button;
		public ShineEngine.UIImage item_Image_bg;
		public ShineEngine.UIObject Image_texiao;
		public ShineEngine.UIImage mask;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			// item, Frame, Portrait and BSkin take indices 0 to 3 as plain UIObject wrappers,
			// before any of the loaders that share their prefixes.
			item=new ShineEngine.UIObject();
			item.name="item";
			item.init(es[0].obj);
			registChild(item);
			Frame=new ShineEngine.UIObject();
			Frame.name="Frame";
			Frame.init(es[1].obj);
			registChild(Frame);
			Portrait=new ShineEngine.UIObject();
			Portrait.name="Portrait";
			Portrait.init(es[2].obj);
			registChild(Portrait);
			BSkin=new ShineEngine.UIObject();
			BSkin.name="BSkin";
			BSkin.init(es[3].obj);
			registChild(BSkin);
			Text_num=new ShineEngine.UIText();
			Text_num.name="Text_num";
			Text_num.init(es[4].obj);
			registChild(Text_num);
			// The four UIImageLoader fields take indices 5 to 8 in the order Frame, item,
			// Portrait, BSkin, which differs from the container order of item, Frame, Portrait,
			// BSkin at 0 to 3.
			Frame_Image_frame=new ShineEngine.UIImageLoader();
			Frame_Image_frame.name="Frame_Image_frame";
			Frame_Image_frame.init(es[5].obj);
			registChild(Frame_Image_frame);
			item_Image_item=new ShineEngine.UIImageLoader();
			item_Image_item.name="item_Image_item";
			item_Image_item.init(es[6].obj);
			registChild(item_Image_item);
			Portrait_Image_head=new ShineEngine.UIImageLoader();
			Portrait_Image_head.name="Portrait_Image_head";
			Portrait_Image_head.init(es[7].obj);
			registChild(Portrait_Image_head);
			BSkin_Image_item=new ShineEngine.UIImageLoader();
			BSkin_Image_item.name="BSkin_Image_item";
			BSkin_Image_item.init(es[8].obj);
			registChild(BSkin_Image_item);
			Image_check=new ShineEngine.UIImage();
			Image_check.name="Image_check";
			Image_check.init(es[9].obj);
			registChild(Image_check);
			Image_lock=new ShineEngine.UIImage();
			Image_lock.name="Image_lock";
			Image_lock.init(es[10].obj);
			registChild(Image_lock);
			// button is the only UIButton in this class and takes es[11].
			button=new ShineEngine.UIButton();
			button.name="button";
			button.init(es[11].obj);
			registChild(button);
			item_Image_bg=new ShineEngine.UIImage();
			item_Image_bg.name="item_Image_bg";
			item_Image_bg.init(es[12].obj);
			registChild(item_Image_bg);
			// Image_texiao is wrapped as a plain UIObject, not a UIImage, despite its prefix;
			// es[13] is passed to UIObject.init.
			Image_texiao=new ShineEngine.UIObject();
			Image_texiao.name="Image_texiao";
			Image_texiao.init(es[13].obj);
			registChild(Image_texiao);
			mask=new ShineEngine.UIImage();
			mask.name="mask";
			// mask at es[14] is the last export read, so fewer than fifteen exports throws here.
			mask.init(es[14].obj);
			registChild(mask);
		}
}

/// <summary>
/// Declares no child fields, so init indexes nothing in exports and accepts any export count,
/// including zero.
/// </summary>
public class UIElement_bg_book:ShineEngine.UIElement
{	public override void init(UnityEngine.GameObject obj)
{base.init(obj);ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		}
}

/// <summary>
/// Binds a single export, es[0], as a UIImage under the name Button_close; at least one export is
/// required.
/// </summary>
public class UIElement_bg_most:ShineEngine.UIElement
{		public ShineEngine.UIImage Button_close;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Button_close=new ShineEngine.UIImage();
			Button_close.name="Button_close";
			Button_close.init(es[0].obj);
			registChild(Button_close);
		}
}

/// <summary>
/// Binds a single export, es[0], as a UIButton under the name Button_close; at least one export is
/// required.
/// </summary>
public class UIElement_bg_shop:ShineEngine.UIElement
{		public ShineEngine.UIButton Button_close;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Button_close=new ShineEngine.UIButton();
			Button_close.name="Button_close";
			Button_close.init(es[0].obj);
			registChild(Button_close);
		}
}

/// <summary>
/// Binds three exports, indices 0 to 2: a UIObject, a UIImageLoader and a UIText, in declaration
/// order.
/// </summary>
public class UIElement_bingoBallItem:ShineEngine.UIElement
{		public ShineEngine.UIObject ball;
		public ShineEngine.UIImageLoader Image_bg;
		public ShineEngine.UIText Text_num;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			ball=new ShineEngine.UIObject();
			ball.name="ball";
			ball.init(es[0].obj);
			registChild(ball);
			Image_bg=new ShineEngine.UIImageLoader();
			Image_bg.name="Image_bg";
			Image_bg.init(es[1].obj);
			registChild(Image_bg);
			Text_num=new ShineEngine.UIText();
			Text_num.name="Text_num";
			Text_num.init(es[2].obj);
			registChild(Text_num);
		}
}

/// <summary>
/// Binds seven exports, indices 0 to 6, in declaration order; the last one feeds a
/// UISkeletonGraphic.
/// </summary>
public class UIElement_bingoCardItem:ShineEngine.UIElement
{		public ShineEngine.UIImage Image_cardBg;
		public ShineEngine.UIImage Image_cardBg2;
		public ShineEngine.UIObject canvas;
		public ShineEngine.UIImage Image_cardBingo;
		public ShineEngine.UIObject pos;
		public ShineEngine.UIObject layout;
		public ShineEngine.UISkeletonGraphic Spine_bingo;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Image_cardBg=new ShineEngine.UIImage();
			Image_cardBg.name="Image_cardBg";
			Image_cardBg.init(es[0].obj);
			registChild(Image_cardBg);
			Image_cardBg2=new ShineEngine.UIImage();
			Image_cardBg2.name="Image_cardBg2";
			Image_cardBg2.init(es[1].obj);
			registChild(Image_cardBg2);
			canvas=new ShineEngine.UIObject();
			canvas.name="canvas";
			canvas.init(es[2].obj);
			registChild(canvas);
			Image_cardBingo=new ShineEngine.UIImage();
			Image_cardBingo.name="Image_cardBingo";
			Image_cardBingo.init(es[3].obj);
			registChild(Image_cardBingo);
			pos=new ShineEngine.UIObject();
			pos.name="pos";
			pos.init(es[4].obj);
			registChild(pos);
			layout=new ShineEngine.UIObject();
			layout.name="layout";
			layout.init(es[5].obj);
			registChild(layout);
			// Spine_bingo is the only UISkeletonGraphic in this document and takes es[6], so the
			// card needs at least seven exports.
			Spine_bingo=new ShineEngine.UISkeletonGraphic();
			Spine_bingo.name="Spine_bingo";
			Spine_bingo.init(es[6].obj);
			registChild(Spine_bingo);
		}
}

/// <summary>
/// Binds nine exports, indices 0 to 8, in declaration order. Image_cost at es[7] is a UIImageLoader
/// while Image_reward at es[4] is a UIImage.
/// </summary>
public class UIElement_bingoChooseItem:ShineEngine.UIElement
{		public ShineEngine.UIImage Image_cardBg;
		public ShineEngine.UIImage Image_cardBg2;
		public ShineEngine.UIText Text_title;
		public ShineEngine.UIText Text_max;
		public ShineEngine.UIImage Image_reward;
		public ShineEngine.UIText Text_reward;
		public ShineEngine.UIButton Button_choose;
		public ShineEngine.UIImageLoader Image_cost;
		public ShineEngine.UIText Text_cost;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Image_cardBg=new ShineEngine.UIImage();
			Image_cardBg.name="Image_cardBg";
			Image_cardBg.init(es[0].obj);
			registChild(Image_cardBg);
			Image_cardBg2=new ShineEngine.UIImage();
			Image_cardBg2.name="Image_cardBg2";
			Image_cardBg2.init(es[1].obj);
			registChild(Image_cardBg2);
			Text_title=new ShineEngine.UIText();
			Text_title.name="Text_title";
			Text_title.init(es[2].obj);
			registChild(Text_title);
			Text_max=new ShineEngine.UIText();
			Text_max.name="Text_max";
			Text_max.init(es[3].obj);
			registChild(Text_max);
			Image_reward=new ShineEngine.UIImage();
			Image_reward.name="Image_reward";
			Image_reward.init(es[4].obj);
			registChild(Image_reward);
			Text_reward=new ShineEngine.UIText();
			Text_reward.name="Text_reward";
			Text_reward.init(es[5].obj);
			registChild(Text_reward);
			// Button_choose at es[6] sits between the reward fields and the cost fields in the
			// exports order.
			Button_choose=new ShineEngine.UIButton();
			Button_choose.name="Button_choose";
			Button_choose.init(es[6].obj);
			registChild(Button_choose);
			Image_cost=new ShineEngine.UIImageLoader();
			Image_cost.name="Image_cost";
			Image_cost.init(es[7].obj);
			registChild(Image_cost);
			Text_cost=new ShineEngine.UIText();
			Text_cost.name="Text_cost";
			Text_cost.init(es[8].obj);
			registChild(Text_cost);
		}
}

/// <summary>
/// Binds twelve exports, indices 0 to 11. Paired fields take adjacent indices: Image_bg and
/// Image_bg2 at 0 and 1, Image_goldBorder and Image_goldBorder2 at 2 and 3, and Image_gold and
/// Image_gold2 at 4 and 5.
/// </summary>
public class UIElement_bingoNumItem:ShineEngine.UIElement
{		public ShineEngine.UIImage Image_bg;
		public ShineEngine.UIImage Image_bg2;
		public ShineEngine.UIImage Image_goldBorder;
		public ShineEngine.UIImage Image_goldBorder2;
		public ShineEngine.UIImage Image_gold;
		public ShineEngine.UIImage Image_gold2;
		public ShineEngine.UIImage Image_hit;
		public ShineEngine.UIText Text_num;
		public ShineEngine.UIImage Image_star;
		public ShineEngine.UIObject Effect_get;
		public ShineEngine.UIObject Effect_tail;
		public ShineEngine.UIObject Effect_link;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Image_bg=new ShineEngine.UIImage();
			Image_bg.name="Image_bg";
			Image_bg.init(es[0].obj);
			registChild(Image_bg);
			Image_bg2=new ShineEngine.UIImage();
			Image_bg2.name="Image_bg2";
			Image_bg2.init(es[1].obj);
			registChild(Image_bg2);
			Image_goldBorder=new ShineEngine.UIImage();
			Image_goldBorder.name="Image_goldBorder";
			Image_goldBorder.init(es[2].obj);
			registChild(Image_goldBorder);
			Image_goldBorder2=new ShineEngine.UIImage();
			Image_goldBorder2.name="Image_goldBorder2";
			Image_goldBorder2.init(es[3].obj);
			registChild(Image_goldBorder2);
			Image_gold=new ShineEngine.UIImage();
			Image_gold.name="Image_gold";
			Image_gold.init(es[4].obj);
			registChild(Image_gold);
			Image_gold2=new ShineEngine.UIImage();
			Image_gold2.name="Image_gold2";
			Image_gold2.init(es[5].obj);
			registChild(Image_gold2);
			Image_hit=new ShineEngine.UIImage();
			Image_hit.name="Image_hit";
			Image_hit.init(es[6].obj);
			registChild(Image_hit);
			Text_num=new ShineEngine.UIText();
			Text_num.name="Text_num";
			Text_num.init(es[7].obj);
			registChild(Text_num);
			Image_star=new ShineEngine.UIImage();
			Image_star.name="Image_star";
			Image_star.init(es[8].obj);
			registChild(Image_star);
			// The three Effect_ fields are plain UIObject wrappers at the last three indices, 9 to
			// 11.
			Effect_get=new ShineEngine.UIObject();
			Effect_get.name="Effect_get";
			Effect_get.init(es[9].obj);
			registChild(Effect_get);
			Effect_tail=new ShineEngine.UIObject();
			Effect_tail.name="Effect_tail";
			Effect_tail.init(es[10].obj);
			registChild(Effect_tail);
			Effect_link=new ShineEngine.UIObject();
			Effect_link.name="Effect_link";
			// es[11] is the highest index, so twelve exports are required; with eleven, only
			// Effect_link stays null before the throw.
			Effect_link.init(es[11].obj);
			registChild(Effect_link);
		}
}

/// <summary>
/// Binds six exports, indices 0 to 5. Image_cover at es[3] is a UIImageLoader while the three
/// images before it are UIImage wrappers.
/// </summary>
public class UIElement_bingoStageCard:ShineEngine.UIElement
{		public ShineEngine.UIImage Image_bg;
		public ShineEngine.UIImage Image_card;
		public ShineEngine.UIImage Image_card2;
		public ShineEngine.UIImageLoader Image_cover;
		public ShineEngine.UIObject Effect_get;
		public ShineEngine.UIObject Effect_streamer;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Image_bg=new ShineEngine.UIImage();
			Image_bg.name="Image_bg";
			Image_bg.init(es[0].obj);
			registChild(Image_bg);
			Image_card=new ShineEngine.UIImage();
			Image_card.name="Image_card";
			Image_card.init(es[1].obj);
			registChild(Image_card);
			Image_card2=new ShineEngine.UIImage();
			Image_card2.name="Image_card2";
			Image_card2.init(es[2].obj);
			registChild(Image_card2);
			Image_cover=new ShineEngine.UIImageLoader();
			Image_cover.name="Image_cover";
			Image_cover.init(es[3].obj);
			registChild(Image_cover);
			Effect_get=new ShineEngine.UIObject();
			Effect_get.name="Effect_get";
			Effect_get.init(es[4].obj);
			registChild(Effect_get);
			Effect_streamer=new ShineEngine.UIObject();
			Effect_streamer.name="Effect_streamer";
			Effect_streamer.init(es[5].obj);
			registChild(Effect_streamer);
		}
}

/// <summary>
/// Binds five exports, indices 0 to 4. The three images come first, then the two effect UIObject
/// wrappers.
/// </summary>
public class UIElement_blockMapCell:ShineEngine.UIElement
{		public ShineEngine.UIImage tip;
		public ShineEngine.UIImage item;
		public ShineEngine.UIImage itemActive;
		public ShineEngine.UIObject Effect_Block_xiaochu;
		public ShineEngine.UIObject Effect_Ui_jingyan_feixing;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			tip=new ShineEngine.UIImage();
			tip.name="tip";
			tip.init(es[0].obj);
			registChild(tip);
			item=new ShineEngine.UIImage();
			item.name="item";
			item.init(es[1].obj);
			registChild(item);
			itemActive=new ShineEngine.UIImage();
			itemActive.name="itemActive";
			itemActive.init(es[2].obj);
			registChild(itemActive);
			// Effect_Block_xiaochu and Effect_Ui_jingyan_feixing take es[3] and es[4] as plain
			// UIObject wrappers.
			Effect_Block_xiaochu=new ShineEngine.UIObject();
			Effect_Block_xiaochu.name="Effect_Block_xiaochu";
			Effect_Block_xiaochu.init(es[3].obj);
			registChild(Effect_Block_xiaochu);
			Effect_Ui_jingyan_feixing=new ShineEngine.UIObject();
			Effect_Ui_jingyan_feixing.name="Effect_Ui_jingyan_feixing";
			Effect_Ui_jingyan_feixing.init(es[4].obj);
			registChild(Effect_Ui_jingyan_feixing);
		}
}

/// <summary>
/// Binds three exports: root as a UIButton at es[0], rote as a UIImage at es[1] and effect as a
/// UIObject at es[2].
/// </summary>
public class UIElement_blockMapItem:ShineEngine.UIElement
{		public ShineEngine.UIButton root;
		public ShineEngine.UIImage rote;
		public ShineEngine.UIObject effect;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			root=new ShineEngine.UIButton();
			root.name="root";
			root.init(es[0].obj);
			registChild(root);
			rote=new ShineEngine.UIImage();
			rote.name="rote";
			rote.init(es[1].obj);
			registChild(rote);
			effect=new ShineEngine.UIObject();
			effect.name="effect";
			effect.init(es[2].obj);
			registChild(effect);
		}
}

/// <summary>
/// The fields item and itemActive also appear in UIElement_blockMapCell at the same indices 1 and
/// 2, but each class reads its own GameObject's exports, so the two never share wrappers.
/// </summary>
public class UIElement_blockMapItemCell:ShineEngine.UIElement
{		public ShineEngine.UIImage put;
		public ShineEngine.UIImage item;
		public ShineEngine.UIImage itemActive;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			put=new ShineEngine.UIImage();
			put.name="put";
			put.init(es[0].obj);
			registChild(put);
			item=new ShineEngine.UIImage();
			item.name="item";
			item.init(es[1].obj);
			registChild(item);
			itemActive=new ShineEngine.UIImage();
			itemActive.name="itemActive";
			itemActive.init(es[2].obj);
			registChild(itemActive);
		}
}

/// <summary>
/// Binds five exports, indices 0 to 4. Image_icon at es[1] is a UIImageLoader while Image_count and
/// Image_add are UIImage wrappers.
/// </summary>
public class UIElement_blockPropItem:ShineEngine.UIElement
{		public ShineEngine.UIButton Button;
		public ShineEngine.UIImageLoader Image_icon;
		public ShineEngine.UIImage Image_count;
		public ShineEngine.UIText Text_count;
		public ShineEngine.UIImage Image_add;
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] es=(obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
			Button=new ShineEngine.UIButton();
			Button.name="Button";
			Button.init(es[0].obj);
			registChild(Button);
			Image_icon=new ShineEngine.UIImageLoader();
			Image_icon.name="Image_icon";
			Image_icon.init(es[1].obj);
			registChild(Image_icon);
			Image_count=new ShineEngine.UIImage();
			Image_count.name="Image_count";
			Image_count.init(es[2].obj);
			registChild(Image_count);
			Text_count=new ShineEngine.UIText();
			Text_count.name="Text_count";
			Text_count.init(es[3].obj);
			registChild(Text_count);
			// Image_add at es[4] is the last index read, so the component must export at least
			// five objects.
			Image_add=new ShineEngine.UIImage();
			Image_add.name="Image_add";
			Image_add.init(es[4].obj);
			registChild(Image_add);
		}
}
