/*
 * Binds nine exported prefab nodes to wrapper fields by fixed export index. These are an
 * itemGroup, a maskGroup with its mask image and title text, and a picnic object with three loader
 * images and one plain image. init reads the exports from the UIElementComponent, then constructs,
 * names, initialises and registers each child in order.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameInnerPresetProp:UIElement
{
	public UIObject itemGroup;
	public UIObject maskGroup;
	public UIImage maskGroup_mask;
	public UIText maskGroup_title;
	public UIObject picnic;
	public UIImageLoader picnic_item0;
	public UIImageLoader picnic_item1;
	public UIImageLoader picnic_item2;
	public UIImage picnic_Image;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		itemGroup=new UIObject();
		itemGroup.name="itemGroup";
		itemGroup.init(infos[0].obj);
		registChild(itemGroup);

		maskGroup=new UIObject();
		maskGroup.name="maskGroup";
		maskGroup.init(infos[1].obj);
		registChild(maskGroup);

		maskGroup_mask=new UIImage();
		maskGroup_mask.name="maskGroup_mask";
		maskGroup_mask.init(infos[2].obj);
		registChild(maskGroup_mask);

		maskGroup_title=new UIText();
		maskGroup_title.name="maskGroup_title";
		maskGroup_title.init(infos[3].obj);
		registChild(maskGroup_title);

		picnic=new UIObject();
		picnic.name="picnic";
		picnic.init(infos[4].obj);
		registChild(picnic);

		// picnic_item0 to picnic_item2 take consecutive indices 5, 6 and 7, so the prefab must
		// export the three loaders in that order. picnic_Image at 8 is the last read and needs an
		// array of at least nine entries.
		picnic_item0=new UIImageLoader();
		picnic_item0.name="picnic_item0";
		picnic_item0.init(infos[5].obj);
		registChild(picnic_item0);

		picnic_item1=new UIImageLoader();
		picnic_item1.name="picnic_item1";
		picnic_item1.init(infos[6].obj);
		registChild(picnic_item1);

		picnic_item2=new UIImageLoader();
		picnic_item2.name="picnic_item2";
		picnic_item2.init(infos[7].obj);
		registChild(picnic_item2);

		picnic_Image=new UIImage();
		picnic_Image.name="picnic_Image";
		picnic_Image.init(infos[8].obj);
		registChild(picnic_Image);

	}
}
