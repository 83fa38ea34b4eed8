/*
 * Binds two exported objects, index 0 to a button and index 1 to an image, each created, named,
 * initialised on its object and then registered as a child.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_loadingUI:UIModel
{
	public UIButton Button;
	public UIImage Image;
	
	public override void init(GameObject obj)
	{
		 base.init(obj);
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 Button = new UIButton();
		 Button.name = "Button";
		 Button.init(infos[0].obj);
		 registChild(Button);
		 Image = new UIImage();
		 Image.name = "Image";
		 Image.init(infos[1].obj);
		 registChild(Image);
	}
}
