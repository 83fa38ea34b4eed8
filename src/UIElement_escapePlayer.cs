/*
 * Binds five exported controls of a prefab to fields. Slots 0, 2, 3 and 4 become UIObjects and
 * slot 1 a nested UIElement_escapePlayerItem, each named, initialised on its slot's GameObject and
 * registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapePlayer:UIElement
{
	public UIObject root;
	public UIElement_escapePlayerItem escapePlayerItem;
	public UIObject effect_jumpEnd;
	public UIObject selfPlayer;
	public UIObject otherPlayer;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		root=new UIObject();
		root.name="root";
		root.init(controls[0].obj);
		registChild(root);

		// The nested item's init reads the exports of the slot 1 object, which must carry its own
		// UIElementComponent.
		escapePlayerItem=new UIElement_escapePlayerItem();
		escapePlayerItem.name="escapePlayerItem";
		escapePlayerItem.init(controls[1].obj);
		registChild(escapePlayerItem);

		effect_jumpEnd=new UIObject();
		effect_jumpEnd.name="effect_jumpEnd";
		effect_jumpEnd.init(controls[2].obj);
		registChild(effect_jumpEnd);

		selfPlayer=new UIObject();
		selfPlayer.name="selfPlayer";
		selfPlayer.init(controls[3].obj);
		registChild(selfPlayer);

		otherPlayer=new UIObject();
		otherPlayer.name="otherPlayer";
		otherPlayer.init(controls[4].obj);
		registChild(otherPlayer);

	}
}
