/*
 * Binds the star detail screen's seven exports, in array order 0 to 6, to a button, five texts and
 * an animation object, registering each with the model.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_starDetailUI:ShineEngine.UIModel
{
	/// <summary>
	/// Field types, not names, show how each export is used here. Image is wrapped as a UIButton,
	/// and Image_info_1 to Image_info_3 are wrapped as UIText.
	/// </summary>
	public ShineEngine.UIButton Image;
	public ShineEngine.UIText Text;
	public ShineEngine.UIText Image_info_1;
	public ShineEngine.UIText Image_info_2;
	public ShineEngine.UIText Image_info_3;
	public ShineEngine.UIText Text1;
	public ShineEngine.UIObject anim;
	/// <summary>
	/// Reads indices 0 to 6, so at least 7 exports are needed; anim at index 6 is the last.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		this.Image=new ShineEngine.UIButton();
		this.Image.name="Image";
		this.Image.init(infos[0].obj);
		registChild(this.Image);
		this.Text=new ShineEngine.UIText();
		this.Text.name="Text";
		this.Text.init(infos[1].obj);
		registChild(this.Text);
		this.Image_info_1=new ShineEngine.UIText();
		this.Image_info_1.name="Image_info_1";
		this.Image_info_1.init(infos[2].obj);
		registChild(this.Image_info_1);
		this.Image_info_2=new ShineEngine.UIText();
		this.Image_info_2.name="Image_info_2";
		this.Image_info_2.init(infos[3].obj);
		registChild(this.Image_info_2);
		this.Image_info_3=new ShineEngine.UIText();
		this.Image_info_3.name="Image_info_3";
		this.Image_info_3.init(infos[4].obj);
		registChild(this.Image_info_3);
		this.Text1=new ShineEngine.UIText();
		this.Text1.name="Text1";
		this.Text1.init(infos[5].obj);
		registChild(this.Text1);
		this.anim=new ShineEngine.UIObject();
		this.anim.name="anim";
		this.anim.init(infos[6].obj);
		registChild(this.anim);
	}
}
