/*
 * Binds a bundle panel's prefab to typed wrapper fields. init runs base.init first and then reads
 * the root's exported element list. It wraps five entries by position, naming each one,
 * initializing it on its GameObject and passing it to registChild.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupAutoBundleUILogic:UIModel
{
	public UIObject bundles_Content;
	public UIImage bundles;
	public UIButton Button_left;
	public UIButton Button_right;
	public UIButton Button_close;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		bundles_Content=new UIObject();
		bundles_Content.name="bundles_Content";
		// Indexes are positional, so exports 0 to 4 must exist in this order; a shorter array
		// throws at the first missing index.
		bundles_Content.init(exports[0].obj);
		registChild(bundles_Content);
		bundles=new UIImage();
		bundles.name="bundles";
		bundles.init(exports[1].obj);
		registChild(bundles);
		Button_left=new UIButton();
		Button_left.name="Button_left";
		Button_left.init(exports[2].obj);
		registChild(Button_left);
		Button_right=new UIButton();
		Button_right.name="Button_right";
		Button_right.init(exports[3].obj);
		registChild(Button_right);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[4].obj);
		registChild(Button_close);
	}
}
