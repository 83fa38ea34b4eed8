/*
 * Binds three exported prefab nodes, a loader image, an effect object and a text, to fields at
 * export indices 0 to 2. Each is named, initialised and registered, so the exports array needs at
 * least three entries.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameInnerGiftPackMoreCards:UIElement
{
	public UIImageLoader Image_dropItem;
	public UIObject eff_dropItem;
	public UIText Text_addNum;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_dropItem=new UIImageLoader();
		Image_dropItem.name="Image_dropItem";
		Image_dropItem.init(infos[0].obj);
		registChild(Image_dropItem);

		eff_dropItem=new UIObject();
		eff_dropItem.name="eff_dropItem";
		eff_dropItem.init(infos[1].obj);
		registChild(eff_dropItem);

		Text_addNum=new UIText();
		Text_addNum.name="Text_addNum";
		Text_addNum.init(infos[2].obj);
		registChild(Text_addNum);

	}
}
