/*
 * Binds the exported GameObjects of an item prefab to typed ShineEngine wrappers: buttons, texts,
 * images, image loaders and plain objects. init reads the exports array from the
 * UIElementComponent on the given GameObject and walks it by fixed index, 0 through 33. For each
 * slot it creates one wrapper, names it after its field, initializes it on that slot's object and
 * registers it as a child. Every field stays null until init has run, so callers must call init
 * before touching any of them.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using ShineEngine;
public class UIElement_decorateItem:UIElement
{
	/// <summary>
	/// Field order matches export order exactly: button_main binds to slot 0, Image_bg_quality to
	/// slot 1, and so on down to Effect_outline at slot 33.
	/// </summary>
	public ShineEngine.UIButton button_main;
	public ShineEngine.UIImageLoader Image_bg_quality;
	public ShineEngine.UIImageLoader Image_item;
	public ShineEngine.UIText text_limit;
	public ShineEngine.UIText text_use;
	public ShineEngine.UIText text_acq_label;
	public ShineEngine.UIImage image_prosperity;
	public ShineEngine.UIText text_cost;
	public ShineEngine.UIText text_acq;
	public ShineEngine.UIObject buy;
	public ShineEngine.UIText text_used_label;
	public ShineEngine.UIText text_used;
	public ShineEngine.UIImageLoader image_cost;
	public ShineEngine.UIImageLoader Image_item_quality;
	/// <summary>
	/// oneKeyBuy (slot 14) and onekey_buy (slot 24) are separate fields bound to separate exported
	/// objects, despite the near-identical names.
	/// </summary>
	public ShineEngine.UIObject oneKeyBuy;
	public ShineEngine.UIObject root;
	public ShineEngine.UIText text_buy;
	public ShineEngine.UIImage image_put;
	public ShineEngine.UIImage image_buy;
	public ShineEngine.UIObject onekey_put;
	public ShineEngine.UIText text_put;
	public ShineEngine.UIText text_onekey_acq;
	public ShineEngine.UIText texxt_onekey_acq_label;
	public ShineEngine.UIImageLoader Image_buy_quality;
	public ShineEngine.UIObject onekey_buy;
	/// <summary>
	/// limitRoot is wrapped as a UIImage, while tagRoot and costRoot are plain UIObjects, so only
	/// limitRoot exposes the image wrapper's members.
	/// </summary>
	public ShineEngine.UIImage limitRoot;
	public ShineEngine.UIObject item_Acq;
	public ShineEngine.UIObject tagRoot;
	public ShineEngine.UIImageLoader Image_tag;
	public ShineEngine.UIText text_activity;
	public ShineEngine.UIObject costRoot;
	public ShineEngine.UIImageLoader Image_tag_bg;
	public ShineEngine.UIImage Image_red;
	public ShineEngine.UIObject Effect_outline;
	
	/// <summary>
	/// Precondition: obj must carry a UIElementComponent whose exports array has at least 34
	/// entries, laid out in the order the indices below expect.
	/// </summary>
	public override void init(GameObject obj)
	{
		// The base element is initialized before any child is registered into it, so registChild
		// always acts on an element that has already been set up.
		base.init(obj);
		// Unity's GetComponent returns null when the component is absent, so a prefab without
		// UIElementComponent fails here with a NullReferenceException. An exports array shorter
		// than 34 throws IndexOutOfRangeException at the first missing index.
		ShineEngine.ElementInfo[] objs=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Each slot follows the same four steps: construct the wrapper, set name, init it on
		// objs[i].obj, then registChild. Swapping two indices silently binds each field to the
		// other's object.
		button_main=new ShineEngine.UIButton();
		button_main.name="button_main";
		button_main.init(objs[0].obj);
		base.registChild(button_main);
		Image_bg_quality=new ShineEngine.UIImageLoader();
		Image_bg_quality.name="Image_bg_quality";
		Image_bg_quality.init(objs[1].obj);
		base.registChild(Image_bg_quality);
		Image_item=new ShineEngine.UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(objs[2].obj);
		base.registChild(Image_item);
		text_limit=new ShineEngine.UIText();
		text_limit.name="text_limit";
		text_limit.init(objs[3].obj);
		base.registChild(text_limit);
		text_use=new ShineEngine.UIText();
		text_use.name="text_use";
		text_use.init(objs[4].obj);
		base.registChild(text_use);
		text_acq_label=new ShineEngine.UIText();
		text_acq_label.name="text_acq_label";
		text_acq_label.init(objs[5].obj);
		base.registChild(text_acq_label);
		image_prosperity=new ShineEngine.UIImage();
		image_prosperity.name="image_prosperity";
		image_prosperity.init(objs[6].obj);
		base.registChild(image_prosperity);
		text_cost=new ShineEngine.UIText();
		text_cost.name="text_cost";
		text_cost.init(objs[7].obj);
		base.registChild(text_cost);
		text_acq=new ShineEngine.UIText();
		text_acq.name="text_acq";
		text_acq.init(objs[8].obj);
		base.registChild(text_acq);
		buy=new ShineEngine.UIObject();
		buy.name="buy";
		buy.init(objs[9].obj);
		base.registChild(buy);
		text_used_label=new ShineEngine.UIText();
		text_used_label.name="text_used_label";
		text_used_label.init(objs[10].obj);
		base.registChild(text_used_label);
		text_used=new ShineEngine.UIText();
		text_used.name="text_used";
		text_used.init(objs[11].obj);
		base.registChild(text_used);
		image_cost=new ShineEngine.UIImageLoader();
		image_cost.name="image_cost";
		image_cost.init(objs[12].obj);
		base.registChild(image_cost);
		Image_item_quality=new ShineEngine.UIImageLoader();
		Image_item_quality.name="Image_item_quality";
		Image_item_quality.init(objs[13].obj);
		base.registChild(Image_item_quality);
		// Slot 14 is the oneKeyBuy object; the similarly named onekey_buy is bound much later, at
		// slot 24.
		oneKeyBuy=new ShineEngine.UIObject();
		oneKeyBuy.name="oneKeyBuy";
		oneKeyBuy.init(objs[14].obj);
		base.registChild(oneKeyBuy);
		root=new ShineEngine.UIObject();
		root.name="root";
		root.init(objs[15].obj);
		base.registChild(root);
		text_buy=new ShineEngine.UIText();
		text_buy.name="text_buy";
		text_buy.init(objs[16].obj);
		base.registChild(text_buy);
		image_put=new ShineEngine.UIImage();
		image_put.name="image_put";
		image_put.init(objs[17].obj);
		base.registChild(image_put);
		image_buy=new ShineEngine.UIImage();
		image_buy.name="image_buy";
		image_buy.init(objs[18].obj);
		base.registChild(image_buy);
		onekey_put=new ShineEngine.UIObject();
		onekey_put.name="onekey_put";
		onekey_put.init(objs[19].obj);
		base.registChild(onekey_put);
		text_put=new ShineEngine.UIText();
		text_put.name="text_put";
		text_put.init(objs[20].obj);
		base.registChild(text_put);
		text_onekey_acq=new ShineEngine.UIText();
		text_onekey_acq.name="text_onekey_acq";
		text_onekey_acq.init(objs[21].obj);
		base.registChild(text_onekey_acq);
		texxt_onekey_acq_label=new ShineEngine.UIText();
		texxt_onekey_acq_label.name="texxt_onekey_acq_label";
		texxt_onekey_acq_label.init(objs[22].obj);
		base.registChild(texxt_onekey_acq_label);
		Image_buy_quality=new ShineEngine.UIImageLoader();
		Image_buy_quality.name="Image_buy_quality";
		Image_buy_quality.init(objs[23].obj);
		base.registChild(Image_buy_quality);
		onekey_buy=new ShineEngine.UIObject();
		onekey_buy.name="onekey_buy";
		onekey_buy.init(objs[24].obj);
		base.registChild(onekey_buy);
		limitRoot=new ShineEngine.UIImage();
		limitRoot.name="limitRoot";
		limitRoot.init(objs[25].obj);
		base.registChild(limitRoot);
		item_Acq=new ShineEngine.UIObject();
		item_Acq.name="item_Acq";
		item_Acq.init(objs[26].obj);
		base.registChild(item_Acq);
		tagRoot=new ShineEngine.UIObject();
		tagRoot.name="tagRoot";
		tagRoot.init(objs[27].obj);
		base.registChild(tagRoot);
		Image_tag=new ShineEngine.UIImageLoader();
		Image_tag.name="Image_tag";
		Image_tag.init(objs[28].obj);
		base.registChild(Image_tag);
		text_activity=new ShineEngine.UIText();
		text_activity.name="text_activity";
		text_activity.init(objs[29].obj);
		base.registChild(text_activity);
		costRoot=new ShineEngine.UIObject();
		costRoot.name="costRoot";
		costRoot.init(objs[30].obj);
		base.registChild(costRoot);
		Image_tag_bg=new ShineEngine.UIImageLoader();
		Image_tag_bg.name="Image_tag_bg";
		Image_tag_bg.init(objs[31].obj);
		base.registChild(Image_tag_bg);
		Image_red=new ShineEngine.UIImage();
		Image_red.name="Image_red";
		Image_red.init(objs[32].obj);
		base.registChild(Image_red);
		// Slot 33 is the last one read. A new export means a new field plus a new four-line block
		// at index 34, with the prefab's exports extended to match.
		Effect_outline=new ShineEngine.UIObject();
		Effect_outline.name="Effect_outline";
		Effect_outline.init(objs[33].obj);
		base.registChild(Effect_outline);
	}
}
