/*
 * Binds a reward-show element to four exported children at indices 0 to 3. base.init runs first;
 * each child is then created, named, initialized on its export and registered.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityGrandRewardShowItem
/// </summary>
public class UIElement_activityGrandRewardShowItem:UIElement
{
	public UIText Text_stage;
	public UIImageLoader Image_reward;
	public UIElement_itemCommon2 itemCommon2;
	public UIImage Image_complete;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    Text_stage = new UIText();
	    Text_stage.name = "Text_stage";
	    Text_stage.init(exports[0].obj);
	    this.registChild(Text_stage);
	    Image_reward = new UIImageLoader();
	    Image_reward.name = "Image_reward";
	    Image_reward.init(exports[1].obj);
	    this.registChild(Image_reward);
	    // itemCommon2 is a composite UIElement_itemCommon2 and takes exports[2]; like every slot
	    // here, its position must match the prefab's export order.
	    itemCommon2 = new UIElement_itemCommon2();
	    itemCommon2.name = "itemCommon2";
	    itemCommon2.init(exports[2].obj);
	    this.registChild(itemCommon2);
	    Image_complete = new UIImage();
	    Image_complete.name = "Image_complete";
	    Image_complete.init(exports[3].obj);
	    this.registChild(Image_complete);
	}
}
