/*
 * Binds a prefab's exported UI nodes to 30 typed ShineEngine wrapper fields. init runs the base
 * UIModel setup first. It then reads the exports array from the UIElementComponent on the root
 * object. For each field it creates the wrapper, sets name to the field's own name, calls init on
 * the export at a fixed index and passes the wrapper to registChild. The index is the only link
 * between a field and its node, so the prefab's export order must follow the field order here,
 * from wheel at 0 to nor at 29.
 */
using UnityEngine;
using ShineEngine;
			
/// <summary>
/// 绑定
/// </summary>
public class UIModel_fruitSlotsWheelUILogic:UIModel
{
	/// <summary>
	/// Fields are declared in the same order as their export indices: the field at position n,
	/// counting from zero, reads exports[n]. Every field stays null until init runs.
	/// </summary>
	public ShineEngine.UIObject wheel;
	public ShineEngine.UIButton middle_Button_start;
	public ShineEngine.UIButton middle_Button_start10;
	public ShineEngine.UIButton middle_Button_info;
	public ShineEngine.UIImageLoader detail_build_Image;
	public ShineEngine.UIText detail_build_Text;
	public ShineEngine.UIButton detail_build_Button_preview;
	public ShineEngine.UIText detail_build_Button_preview_Text;
	public ShineEngine.UIObject detail;
	public ShineEngine.UIButton detail_btnHide;
	public ShineEngine.UIText middle_gold_Text_num;
	public ShineEngine.UIText middle_gold_Text_num10;
	public ShineEngine.UIText middle_Button_start_Text;
	public ShineEngine.UIText middle_Button_start_Text10;
	public ShineEngine.UIText middle_Button_start_tips10;
	public ShineEngine.UIText middle_Text_lucky;
	public ShineEngine.UIText middle_Text_lucky_desc;
	public ShineEngine.UIObject detail_prop;
	public ShineEngine.UIImage detail_build;
	public ShineEngine.UIImage detail_group_Image;
	public ShineEngine.UIText detail_group_Image_Text;
	public ShineEngine.UIImage detail_cloth;
	public ShineEngine.UIImageLoader detail_cloth_Image;
	public ShineEngine.UIText detail_cloth_Text;
	public ShineEngine.UIImageLoader middle_Image_gold;
	public ShineEngine.UIImageLoader middle_Image_gold10;
	public ShineEngine.UIObject buttonGroup_button10;
	public ShineEngine.UIObject freeAd;
	public ShineEngine.UIText freeAdText;
	public ShineEngine.UIObject nor;
	public override void init(GameObject obj)
	{
		// Runs before the bindings below, so the base setup on obj is finished before the first
		// registChild call.
		base.init(obj);
		
		// GetComponent returns null when the root has no UIElementComponent, and reading exports
		// then throws NullReferenceException. Each infos[i] below throws IndexOutOfRangeException
		// if the prefab exports fewer than 30 entries.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every binding repeats four steps: construct, copy the field name into name, init with
		// the exported object, then registChild. Adding an element means appending a field and a
		// block with the next index, 30, and placing the node at that position in the exports.
		wheel=new ShineEngine.UIObject();
		wheel.name="wheel";
		wheel.init(infos[0].obj);
		this.registChild(this.wheel);
		middle_Button_start=new ShineEngine.UIButton();
		middle_Button_start.name="middle_Button_start";
		middle_Button_start.init(infos[1].obj);
		this.registChild(this.middle_Button_start);
		middle_Button_start10=new ShineEngine.UIButton();
		middle_Button_start10.name="middle_Button_start10";
		middle_Button_start10.init(infos[2].obj);
		this.registChild(this.middle_Button_start10);
		middle_Button_info=new ShineEngine.UIButton();
		middle_Button_info.name="middle_Button_info";
		middle_Button_info.init(infos[3].obj);
		this.registChild(this.middle_Button_info);
		detail_build_Image=new ShineEngine.UIImageLoader();
		detail_build_Image.name="detail_build_Image";
		detail_build_Image.init(infos[4].obj);
		this.registChild(this.detail_build_Image);
		detail_build_Text=new ShineEngine.UIText();
		detail_build_Text.name="detail_build_Text";
		detail_build_Text.init(infos[5].obj);
		this.registChild(this.detail_build_Text);
		detail_build_Button_preview=new ShineEngine.UIButton();
		detail_build_Button_preview.name="detail_build_Button_preview";
		detail_build_Button_preview.init(infos[6].obj);
		this.registChild(this.detail_build_Button_preview);
		detail_build_Button_preview_Text=new ShineEngine.UIText();
		detail_build_Button_preview_Text.name="detail_build_Button_preview_Text";
		detail_build_Button_preview_Text.init(infos[7].obj);
		this.registChild(this.detail_build_Button_preview_Text);
		// Export order does not follow name prefixes. detail sits at index 8, between the
		// detail_build entries at 4 to 7 and detail_btnHide at 9, and later detail entries resume
		// at 17.
		detail=new ShineEngine.UIObject();
		detail.name="detail";
		detail.init(infos[8].obj);
		this.registChild(this.detail);
		detail_btnHide=new ShineEngine.UIButton();
		detail_btnHide.name="detail_btnHide";
		detail_btnHide.init(infos[9].obj);
		this.registChild(this.detail_btnHide);
		middle_gold_Text_num=new ShineEngine.UIText();
		middle_gold_Text_num.name="middle_gold_Text_num";
		middle_gold_Text_num.init(infos[10].obj);
		this.registChild(this.middle_gold_Text_num);
		// The variants ending in 10 are separate exports at their own indices (2, 11, 13, 14, 25,
		// 26), not derived from their counterparts, so each must exist in the prefab.
		middle_gold_Text_num10=new ShineEngine.UIText();
		middle_gold_Text_num10.name="middle_gold_Text_num10";
		middle_gold_Text_num10.init(infos[11].obj);
		this.registChild(this.middle_gold_Text_num10);
		middle_Button_start_Text=new ShineEngine.UIText();
		middle_Button_start_Text.name="middle_Button_start_Text";
		middle_Button_start_Text.init(infos[12].obj);
		this.registChild(this.middle_Button_start_Text);
		middle_Button_start_Text10=new ShineEngine.UIText();
		middle_Button_start_Text10.name="middle_Button_start_Text10";
		middle_Button_start_Text10.init(infos[13].obj);
		this.registChild(this.middle_Button_start_Text10);
		middle_Button_start_tips10=new ShineEngine.UIText();
		middle_Button_start_tips10.name="middle_Button_start_tips10";
		middle_Button_start_tips10.init(infos[14].obj);
		this.registChild(this.middle_Button_start_tips10);
		middle_Text_lucky=new ShineEngine.UIText();
		middle_Text_lucky.name="middle_Text_lucky";
		middle_Text_lucky.init(infos[15].obj);
		this.registChild(this.middle_Text_lucky);
		middle_Text_lucky_desc=new ShineEngine.UIText();
		middle_Text_lucky_desc.name="middle_Text_lucky_desc";
		middle_Text_lucky_desc.init(infos[16].obj);
		this.registChild(this.middle_Text_lucky_desc);
		detail_prop=new ShineEngine.UIObject();
		detail_prop.name="detail_prop";
		detail_prop.init(infos[17].obj);
		this.registChild(this.detail_prop);
		detail_build=new ShineEngine.UIImage();
		detail_build.name="detail_build";
		detail_build.init(infos[18].obj);
		this.registChild(this.detail_build);
		detail_group_Image=new ShineEngine.UIImage();
		detail_group_Image.name="detail_group_Image";
		detail_group_Image.init(infos[19].obj);
		this.registChild(this.detail_group_Image);
		detail_group_Image_Text=new ShineEngine.UIText();
		detail_group_Image_Text.name="detail_group_Image_Text";
		detail_group_Image_Text.init(infos[20].obj);
		this.registChild(this.detail_group_Image_Text);
		detail_cloth=new ShineEngine.UIImage();
		detail_cloth.name="detail_cloth";
		detail_cloth.init(infos[21].obj);
		this.registChild(this.detail_cloth);
		detail_cloth_Image=new ShineEngine.UIImageLoader();
		detail_cloth_Image.name="detail_cloth_Image";
		detail_cloth_Image.init(infos[22].obj);
		this.registChild(this.detail_cloth_Image);
		detail_cloth_Text=new ShineEngine.UIText();
		detail_cloth_Text.name="detail_cloth_Text";
		detail_cloth_Text.init(infos[23].obj);
		this.registChild(this.detail_cloth_Text);
		middle_Image_gold=new ShineEngine.UIImageLoader();
		middle_Image_gold.name="middle_Image_gold";
		middle_Image_gold.init(infos[24].obj);
		this.registChild(this.middle_Image_gold);
		middle_Image_gold10=new ShineEngine.UIImageLoader();
		middle_Image_gold10.name="middle_Image_gold10";
		middle_Image_gold10.init(infos[25].obj);
		this.registChild(this.middle_Image_gold10);
		buttonGroup_button10=new ShineEngine.UIObject();
		buttonGroup_button10.name="buttonGroup_button10";
		buttonGroup_button10.init(infos[26].obj);
		this.registChild(this.buttonGroup_button10);
		freeAd=new ShineEngine.UIObject();
		freeAd.name="freeAd";
		freeAd.init(infos[27].obj);
		this.registChild(this.freeAd);
		freeAdText=new ShineEngine.UIText();
		freeAdText.name="freeAdText";
		freeAdText.init(infos[28].obj);
		this.registChild(this.freeAdText);
		// nor takes the last index, 29. Export entries beyond index 29 are never read.
		nor=new ShineEngine.UIObject();
		nor.name="nor";
		nor.init(infos[29].obj);
		this.registChild(this.nor);
	}
}
