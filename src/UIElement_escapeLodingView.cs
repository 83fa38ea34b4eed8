/*
 * Binds the five exported controls of a prefab to fields, wrapping slot 3 in a nested
 * UIElement_escapePlayer and the rest in UIObject or UIText, and registers each as a child after
 * initialising it.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapeLodingView:UIElement
{
	public UIObject player;
	public UIText lodingNum;
	public UIText lodingDes;
	public UIElement_escapePlayer escapePlayer;
	public UIObject effect;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The exports array must hold at least five entries in this slot order.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		player=new UIObject();
		player.name="player";
		player.init(controls[0].obj);
		registChild(player);

		lodingNum=new UIText();
		lodingNum.name="lodingNum";
		lodingNum.init(controls[1].obj);
		registChild(lodingNum);

		lodingDes=new UIText();
		lodingDes.name="lodingDes";
		lodingDes.init(controls[2].obj);
		registChild(lodingDes);

		escapePlayer=new UIElement_escapePlayer();
		escapePlayer.name="escapePlayer";
		escapePlayer.init(controls[3].obj);
		registChild(escapePlayer);

		effect=new UIObject();
		effect.name="effect";
		effect.init(controls[4].obj);
		registChild(effect);

	}
}
