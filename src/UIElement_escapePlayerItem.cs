/*
 * Binds ten exported controls of a prefab to typed fields, in the order of the UIElementComponent
 * exports array. Each UIObject, image loader, image and text is named, initialised on its slot's
 * GameObject and registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapePlayerItem:UIElement
{
	public UIObject playerRoot;
	public UIImageLoader Image_head;
	public UIObject root;
	public UIImage player_other;
	public UIText Text_num;
	public UIImage player;
	public UIText other_Text_num;
	public UIObject effect_jumpEnd;
	public UIImage mask;
	public UIObject effect;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Slot indices run from 0 for playerRoot to 9 for effect. The prefab must export at least
		// ten controls in that order, or init throws at the first missing index.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		playerRoot=new UIObject();
		playerRoot.name="playerRoot";
		playerRoot.init(controls[0].obj);
		registChild(playerRoot);

		// Image_head is a UIImageLoader, unlike the plain UIImage controls in slots 3, 5 and 8.
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(controls[1].obj);
		registChild(Image_head);

		root=new UIObject();
		root.name="root";
		root.init(controls[2].obj);
		registChild(root);

		player_other=new UIImage();
		player_other.name="player_other";
		player_other.init(controls[3].obj);
		registChild(player_other);

		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(controls[4].obj);
		registChild(Text_num);

		player=new UIImage();
		player.name="player";
		player.init(controls[5].obj);
		registChild(player);

		other_Text_num=new UIText();
		other_Text_num.name="other_Text_num";
		other_Text_num.init(controls[6].obj);
		registChild(other_Text_num);

		effect_jumpEnd=new UIObject();
		effect_jumpEnd.name="effect_jumpEnd";
		effect_jumpEnd.init(controls[7].obj);
		registChild(effect_jumpEnd);

		mask=new UIImage();
		mask.name="mask";
		mask.init(controls[8].obj);
		registChild(mask);

		effect=new UIObject();
		effect.name="effect";
		effect.init(controls[9].obj);
		registChild(effect);

	}
}
