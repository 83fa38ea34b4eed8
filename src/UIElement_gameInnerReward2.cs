/*
 * Binds nine exported prefab nodes, indices 0 to 8, to wrapper fields, reading the exports array
 * from the GameObject's UIElementComponent. Each slot is constructed, named, initialised with its
 * GameObject and passed to registChild, in index order. Four slots use UIImageLoader, two use
 * UIImage, two use UIObject and one uses UIText.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameInnerReward2:UIElement
{
	public UIImage Bg;
	public UIObject PosBg;
	public UIImageLoader clover_bg;
	public UIImageLoader Image_clover;
	public UIImage Image_treasure;
	public UIImageLoader streak_star;
	public UIObject tips;
	public UIText Text;
	public UIImageLoader Image_reward;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Bg=new UIImage();
		Bg.name="Bg";
		Bg.init(infos[0].obj);
		registChild(Bg);

		PosBg=new UIObject();
		PosBg.name="PosBg";
		PosBg.init(infos[1].obj);
		registChild(PosBg);

		clover_bg=new UIImageLoader();
		clover_bg.name="clover_bg";
		clover_bg.init(infos[2].obj);
		registChild(clover_bg);

		Image_clover=new UIImageLoader();
		Image_clover.name="Image_clover";
		Image_clover.init(infos[3].obj);
		registChild(Image_clover);

		Image_treasure=new UIImage();
		Image_treasure.name="Image_treasure";
		Image_treasure.init(infos[4].obj);
		registChild(Image_treasure);

		streak_star=new UIImageLoader();
		streak_star.name="streak_star";
		streak_star.init(infos[5].obj);
		registChild(streak_star);

		tips=new UIObject();
		tips.name="tips";
		tips.init(infos[6].obj);
		registChild(tips);

		Text=new UIText();
		Text.name="Text";
		Text.init(infos[7].obj);
		registChild(Text);

		// Image_reward takes the last slot, index 8. A prefab exporting fewer than nine nodes
		// throws here, after the first eight have been registered.
		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(infos[8].obj);
		registChild(Image_reward);

	}
}
