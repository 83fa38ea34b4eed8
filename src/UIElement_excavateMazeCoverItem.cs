/*
 * Binds eleven exported controls of a prefab to typed fields: layer and effect UIObjects, two
 * image loaders and two UISkeletonGraphic controls. init reads the UIElementComponent exports
 * array. For each slot in order, it creates the wrapper, names it, initialises it on that slot's
 * GameObject and registers it as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_excavateMazeCoverItem:UIElement
{
	public UIObject coverLayer;
	public UIImageLoader coverIcon;
	public UIObject coverSpineParent;
	public UISkeletonGraphic coverSpine;
	public UIObject lockLayer;
	public UIImageLoader lockIcon;
	public UISkeletonGraphic lockSpine;
	public UIObject excavateSpineTran;
	public UIObject arrow;
	public UIObject doorEffect;
	public UIObject spineEffect;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Slots run from 0 for coverLayer to 10 for spineEffect. The prefab must export at least
		// eleven controls in this order, and without a UIElementComponent this line throws.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		coverLayer=new UIObject();
		coverLayer.name="coverLayer";
		coverLayer.init(controls[0].obj);
		registChild(coverLayer);

		coverIcon=new UIImageLoader();
		coverIcon.name="coverIcon";
		coverIcon.init(controls[1].obj);
		registChild(coverIcon);

		coverSpineParent=new UIObject();
		coverSpineParent.name="coverSpineParent";
		coverSpineParent.init(controls[2].obj);
		registChild(coverSpineParent);

		// coverSpine and lockSpine are both UISkeletonGraphic wrappers, bound to slots 3 and 6.
		coverSpine=new UISkeletonGraphic();
		coverSpine.name="coverSpine";
		coverSpine.init(controls[3].obj);
		registChild(coverSpine);

		lockLayer=new UIObject();
		lockLayer.name="lockLayer";
		lockLayer.init(controls[4].obj);
		registChild(lockLayer);

		lockIcon=new UIImageLoader();
		lockIcon.name="lockIcon";
		lockIcon.init(controls[5].obj);
		registChild(lockIcon);

		lockSpine=new UISkeletonGraphic();
		lockSpine.name="lockSpine";
		lockSpine.init(controls[6].obj);
		registChild(lockSpine);

		excavateSpineTran=new UIObject();
		excavateSpineTran.name="excavateSpineTran";
		excavateSpineTran.init(controls[7].obj);
		registChild(excavateSpineTran);

		arrow=new UIObject();
		arrow.name="arrow";
		arrow.init(controls[8].obj);
		registChild(arrow);

		doorEffect=new UIObject();
		doorEffect.name="doorEffect";
		doorEffect.init(controls[9].obj);
		registChild(doorEffect);

		spineEffect=new UIObject();
		spineEffect.name="spineEffect";
		spineEffect.init(controls[10].obj);
		registChild(spineEffect);

	}
}
