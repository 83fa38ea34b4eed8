/*
 * Binds nineteen nodes from its root's UIElementComponent exports into fields: ten images, three
 * texts, three plain UIObject nodes, two image loaders and one button. Each is created, named
 * after its field, initialised on exports[i].obj and registered as a child in slot order 0 to 18.
 * Fields are null before init and keep whatever was set if init stops partway.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_enterTaskBranchLevelItem:UIElement
{
	public UIText Text_lv;
	public UIText Text_time;
	public UIImage image_free;
	public UIImage eff_add;
	/// <summary>
	/// Node_num is at slot 4, while the fields prefixed Node_num_ are at slots 8, 12 and 13. Each
	/// is its own export entry, so none of them is reached through this object.
	/// </summary>
	public UIObject Node_num;
	public UIImage Imgae_lock;
	public UIImageLoader Image_none;
	public UIImage Image_select;
	public UIText Node_num_Text_num;
	public UIImageLoader Image_item;
	public UIImage Image_red;
	public UIObject eff_Star;
	public UIImage Node_num_Image_num;
	public UIImage Node_num_Image_infinite;
	public UIObject add;
	public UIButton enterLevelItem;
	public UIImage back;
	public UIImage back_buff;
	public UIImage Image_time;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Reads slots 0 to 18 by fixed index, so the list needs at least nineteen entries. The
		// cast and GetComponent lookup must succeed first, or no child is built.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 =new UIText();
		v0.name="Text_lv";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.Text_lv=v0;
		var v1 =new UIText();
		v1.name="Text_time";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.Text_time=v1;
		var v2 =new UIImage();
		v2.name="image_free";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.image_free=v2;
		var v3 =new UIImage();
		v3.name="eff_add";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.eff_add=v3;
		var v4 = new UIObject();
		v4.name="Node_num";
		v4.init(exports[4].obj);
		this.registChild(v4);
		this.Node_num=v4;
		var v5 =new UIImage();
		v5.name="Imgae_lock";
		v5.init(exports[5].obj);
		this.registChild(v5);
		this.Imgae_lock=v5;
		var v6 =new UIImageLoader();
		v6.name="Image_none";
		v6.init(exports[6].obj);
		this.registChild(v6);
		this.Image_none=v6;
		var v7 =new UIImage();
		v7.name="Image_select";
		v7.init(exports[7].obj);
		this.registChild(v7);
		this.Image_select=v7;
		var v8 =new UIText();
		v8.name="Node_num_Text_num";
		v8.init(exports[8].obj);
		this.registChild(v8);
		this.Node_num_Text_num=v8;
		var v9 =new UIImageLoader();
		v9.name="Image_item";
		v9.init(exports[9].obj);
		this.registChild(v9);
		this.Image_item=v9;
		var v10 =new UIImage();
		v10.name="Image_red";
		v10.init(exports[10].obj);
		this.registChild(v10);
		this.Image_red=v10;
		var v11 = new UIObject();
		v11.name="eff_Star";
		v11.init(exports[11].obj);
		this.registChild(v11);
		this.eff_Star=v11;
		var v12 =new UIImage();
		v12.name="Node_num_Image_num";
		v12.init(exports[12].obj);
		this.registChild(v12);
		this.Node_num_Image_num=v12;
		var v13 =new UIImage();
		v13.name="Node_num_Image_infinite";
		v13.init(exports[13].obj);
		this.registChild(v13);
		this.Node_num_Image_infinite=v13;
		var v14 = new UIObject();
		v14.name="add";
		v14.init(exports[14].obj);
		this.registChild(v14);
		this.add=v14;
		// The only button, enterLevelItem, is at slot 15. With fifteen entries or fewer, init
		// fails before it, leaving it null while earlier fields are already set and registered.
		var v15 =new UIButton();
		v15.name="enterLevelItem";
		v15.init(exports[15].obj);
		this.registChild(v15);
		this.enterLevelItem=v15;
		var v16 =new UIImage();
		v16.name="back";
		v16.init(exports[16].obj);
		this.registChild(v16);
		this.back=v16;
		var v17 =new UIImage();
		v17.name="back_buff";
		v17.init(exports[17].obj);
		this.registChild(v17);
		this.back_buff=v17;
		// Image_time is read last, at slot 18. Adding a node to the exports list anywhere before
		// it shifts this and every earlier-declared slot after the insertion point.
		var v18 =new UIImage();
		v18.name="Image_time";
		v18.init(exports[18].obj);
		this.registChild(v18);
		this.Image_time=v18;
	}

}
