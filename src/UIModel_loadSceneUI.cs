/*
 * Binds three exported objects, indices 0 to 2, to a skeleton graphic loader, a text and a plain
 * object, each created, named, initialised and registered in declaration order.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_loadSceneUI:UIModel
{
	public UISkeletonGraphicLoader anim;
	public UIText tips;
	public UIObject mid;
	
	public override void init(GameObject obj)
	{
		 base.init(obj);
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 anim = new UISkeletonGraphicLoader();
		 anim.name = "anim";
		 anim.init(infos[0].obj);
		 registChild(anim);
		 tips = new UIText();
		 tips.name = "tips";
		 tips.init(infos[1].obj);
		 registChild(tips);
		 mid = new UIObject();
		 mid.name = "mid";
		 mid.init(infos[2].obj);
		 registChild(mid);
	}
}
