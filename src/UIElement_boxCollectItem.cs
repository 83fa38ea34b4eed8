/*
 * Binds a box collect item's thirteen exported parts, from Button1 at index zero to top at index
 * twelve, to typed wrappers. A button, image loaders, plain images, texts and grouping objects are
 * all built the same way: create, name, init on the exported object, then registChild. node_time
 * and node_time1 are each followed by a text wrapper at the next index, eight then nine and ten
 * then eleven.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_boxCollectItem:UIElement
{
	public UIButton Button1;
	public UIImageLoader Image_btn;
	public UIText Text_num;
	public UIImageLoader Image_clover;
	public UIImage Image_preview;
	public UIImage Image_bg;
	public UIImageLoader Image_box;
	public UIObject cloverRoot;
	public UIObject node_time;
	public UIText Text_time;
	public UIObject node_time1;
	public UIText Text_time1;
	public UIObject top;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// The exports array must hold at least thirteen entries, since index twelve is the last
		// read. With fewer entries, init throws partway through and leaves the later fields null.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button1=new UIButton();
		Button1.name="Button1";
		Button1.init(infos[0].obj);
		this.registChild(Button1);
		Image_btn=new UIImageLoader();
		Image_btn.name="Image_btn";
		Image_btn.init(infos[1].obj);
		this.registChild(Image_btn);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[2].obj);
		this.registChild(Text_num);
		Image_clover=new UIImageLoader();
		Image_clover.name="Image_clover";
		Image_clover.init(infos[3].obj);
		this.registChild(Image_clover);
		Image_preview=new UIImage();
		Image_preview.name="Image_preview";
		Image_preview.init(infos[4].obj);
		this.registChild(Image_preview);
		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[5].obj);
		this.registChild(Image_bg);
		Image_box=new UIImageLoader();
		Image_box.name="Image_box";
		Image_box.init(infos[6].obj);
		this.registChild(Image_box);
		cloverRoot=new UIObject();
		cloverRoot.name="cloverRoot";
		cloverRoot.init(infos[7].obj);
		this.registChild(cloverRoot);
		node_time=new UIObject();
		node_time.name="node_time";
		node_time.init(infos[8].obj);
		this.registChild(node_time);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(infos[9].obj);
		this.registChild(Text_time);
		node_time1=new UIObject();
		node_time1.name="node_time1";
		node_time1.init(infos[10].obj);
		this.registChild(node_time1);
		Text_time1=new UIText();
		Text_time1.name="Text_time1";
		Text_time1.init(infos[11].obj);
		this.registChild(Text_time1);
		top=new UIObject();
		top.name="top";
		top.init(infos[12].obj);
		this.registChild(top);
	}
}
