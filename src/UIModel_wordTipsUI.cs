/*
 * Binds a UI model to its prefab: init reads the seven exports of the object's UIElementComponent
 * and wraps each in a ShineEngine button, image or text field.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
/// <summary>
/// 方块单词详情UI
/// </summary>
public class UIModel_wordTipsUI:UIModel
{
	public ShineEngine.UIButton bg;
	public ShineEngine.UIImage Image_bg;
	public ShineEngine.UIImage Image_arrowDown;
	public ShineEngine.UIImage Image_arrowUp;
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIImage Image_arrowLeft;
	public ShineEngine.UIImage Image_arrowRight;

	///<summary>
	///解析
	///</summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Exports are read by fixed position, so indices 0 to 6 must stay in the same order as the
		// prefab's export list.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// Each element follows the same steps: create the wrapper, name it, init it on its
		// exported object, then registChild so the model tracks it.
		this.bg=new ShineEngine.UIButton();
		this.bg.name="bg";
		this.bg.init(exports[0].obj);
		this.registChild(this.bg);
		this.Image_bg=new ShineEngine.UIImage();
		this.Image_bg.name="Image_bg";
		this.Image_bg.init(exports[1].obj);
		this.registChild(this.Image_bg);
		this.Image_arrowDown=new ShineEngine.UIImage();
		this.Image_arrowDown.name="Image_arrowDown";
		this.Image_arrowDown.init(exports[2].obj);
		this.registChild(this.Image_arrowDown);
		this.Image_arrowUp=new ShineEngine.UIImage();
		this.Image_arrowUp.name="Image_arrowUp";
		this.Image_arrowUp.init(exports[3].obj);
		this.registChild(this.Image_arrowUp);
		this.Text_title=new ShineEngine.UIText();
		this.Text_title.name="Text_title";
		this.Text_title.init(exports[4].obj);
		this.registChild(this.Text_title);
		this.Image_arrowLeft=new ShineEngine.UIImage();
		this.Image_arrowLeft.name="Image_arrowLeft";
		this.Image_arrowLeft.init(exports[5].obj);
		this.registChild(this.Image_arrowLeft);
		this.Image_arrowRight=new ShineEngine.UIImage();
		this.Image_arrowRight.name="Image_arrowRight";
		this.Image_arrowRight.init(exports[6].obj);
		this.registChild(this.Image_arrowRight);
	}
}
