/*
 * Binds four exported objects, indices 0 to 3, to fields in declaration order, creating, naming,
 * initialising and registering each wrapper. Image_pack is a skeleton graphic loader rather than a
 * plain image.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_lifeChipRewardUI:UIModel
{
	public UIImage Image_title;
	public UIObject effect;
	public UISkeletonGraphicLoader Image_pack;
	public UIObject item_cards;
	
	public override void init(GameObject obj)
	{
		 base.init(obj);
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 Image_title = new UIImage();
		 Image_title.name = "Image_title";
		 Image_title.init(infos[0].obj);
		 registChild(Image_title);
		 effect = new UIObject();
		 effect.name = "effect";
		 effect.init(infos[1].obj);
		 registChild(effect);
		 Image_pack = new UISkeletonGraphicLoader();
		 Image_pack.name = "Image_pack";
		 Image_pack.init(infos[2].obj);
		 registChild(Image_pack);
		 // item_cards reads the last index, 3.
		 item_cards = new UIObject();
		 item_cards.name = "item_cards";
		 item_cards.init(infos[3].obj);
		 registChild(item_cards);
	}
}
