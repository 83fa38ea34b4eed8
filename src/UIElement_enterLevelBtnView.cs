/*
 * Wraps four exported nodes into fields: a button, an image loader, an image and a raw image. It
 * reads exports slots 0 to 3 by fixed index, names each wrapper after its field and registers it
 * as a child.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_enterLevelBtnView:UIElement
{
	public UIButton Button_play;
	public UIImageLoader Level_root_Image_play;
	public UIImage Level_root_max;
	public UIRawImage Level_root_texiao;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Needs at least four entries, in this order. Fields stay null until init runs.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 =new UIButton();
		v0.name="Button_play";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.Button_play=v0;
		var v1 =new UIImageLoader();
		v1.name="Level_root_Image_play";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.Level_root_Image_play=v1;
		var v2 =new UIImage();
		v2.name="Level_root_max";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.Level_root_max=v2;
		var v3 =new UIRawImage();
		v3.name="Level_root_texiao";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.Level_root_texiao=v3;
	}

}
