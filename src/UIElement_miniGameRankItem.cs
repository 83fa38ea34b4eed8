/*
 * Builds a rank row from two nested UIElement_miniGameRankOtherItem elements, slot 0 as other and
 * slot 1 as self, and each one runs its own init on its slot object.
 */
using ShineEngine;


public class UIElement_miniGameRankItem:UIElement
{
	/** 其他 */
	public UIElement_miniGameRankOtherItem other;
	/** 自己 */
	public UIElement_miniGameRankOtherItem self;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		other=new UIElement_miniGameRankOtherItem();
		other.name="other";
		other.init(list[0].obj);
		registChild(other);
		self=new UIElement_miniGameRankOtherItem();
		self.name="self";
		self.init(list[1].obj);
		registChild(self);
	}
}
