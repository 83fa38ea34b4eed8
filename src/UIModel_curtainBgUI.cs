/*
 * Binds one UISkeletonGraphic, mubu_anim, to the prefab's first export and registers it as the
 * model's only child.
 */
using ShineEngine;

public class UIModel_curtainBgUI:UIModel
{
	public UISkeletonGraphic mubu_anim;
	/// <summary>
	/// Needs at least one export on the root's UIElementComponent.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		mubu_anim=new UISkeletonGraphic();
		mubu_anim.name="mubu_anim";
		mubu_anim.init(export[0].obj);
		registChild(mubu_anim);
	}
}
