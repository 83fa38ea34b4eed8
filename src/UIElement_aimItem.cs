/*
 * Binds a goal-item prefab to typed wrappers for its eleven exported objects, taken by position
 * from the UIElementComponent exports array and stored in the public fields. Most names carry a
 * root_aimItem0 or root_aimItem1 prefix, but the binding is flat. Every wrapper, including those
 * whose names place them under another object, is passed to this element's own registChild.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 目标单元
/// </summary>
public class UIElement_aimItem:UIElement
{
	public UIObject root_aimItem0;
	public UIObject root_aimItem1;
	public UIImageLoader root_aimItem0_Image_target;
	public UIImage root_aimItem0_Image_check;
	public UIImage root_aimItem0_Image_failed;
	public UIText root_aimItem1_Text_streak;
	public UIText root_aimItem0_Text;
	public UIObject root;
	public UIObject root_aimItem1_collectRoot;
	public UIObject root_aimItem1_collectRoot_collect;
	public UIText root_aimItem1_collectRoot_Text;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Index order does not follow the naming. root is infos[7], after root_aimItem0 (infos[0])
		// and root_aimItem1 (infos[1]). Any edit to the prefab's export list must keep this exact
		// sequence of eleven entries, or the wrong objects land in the fields.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		root_aimItem0=new UIObject();
		root_aimItem0.name="root_aimItem0";
		root_aimItem0.init(infos[0].obj);
		registChild(root_aimItem0);

		root_aimItem1=new UIObject();
		root_aimItem1.name="root_aimItem1";
		root_aimItem1.init(infos[1].obj);
		registChild(root_aimItem1);

		root_aimItem0_Image_target=new UIImageLoader();
		root_aimItem0_Image_target.name="root_aimItem0_Image_target";
		root_aimItem0_Image_target.init(infos[2].obj);
		registChild(root_aimItem0_Image_target);

		root_aimItem0_Image_check=new UIImage();
		root_aimItem0_Image_check.name="root_aimItem0_Image_check";
		root_aimItem0_Image_check.init(infos[3].obj);
		registChild(root_aimItem0_Image_check);

		root_aimItem0_Image_failed=new UIImage();
		root_aimItem0_Image_failed.name="root_aimItem0_Image_failed";
		root_aimItem0_Image_failed.init(infos[4].obj);
		registChild(root_aimItem0_Image_failed);

		root_aimItem1_Text_streak=new UIText();
		root_aimItem1_Text_streak.name="root_aimItem1_Text_streak";
		root_aimItem1_Text_streak.init(infos[5].obj);
		registChild(root_aimItem1_Text_streak);

		root_aimItem0_Text=new UIText();
		root_aimItem0_Text.name="root_aimItem0_Text";
		root_aimItem0_Text.init(infos[6].obj);
		registChild(root_aimItem0_Text);

		// root is bound after seven wrappers whose names place them under it, and before the three
		// collectRoot wrappers at infos[8] to infos[10].
		root=new UIObject();
		root.name="root";
		root.init(infos[7].obj);
		registChild(root);

		root_aimItem1_collectRoot=new UIObject();
		root_aimItem1_collectRoot.name="root_aimItem1_collectRoot";
		root_aimItem1_collectRoot.init(infos[8].obj);
		registChild(root_aimItem1_collectRoot);

		root_aimItem1_collectRoot_collect=new UIObject();
		root_aimItem1_collectRoot_collect.name="root_aimItem1_collectRoot_collect";
		root_aimItem1_collectRoot_collect.init(infos[9].obj);
		registChild(root_aimItem1_collectRoot_collect);

		root_aimItem1_collectRoot_Text=new UIText();
		root_aimItem1_collectRoot_Text.name="root_aimItem1_collectRoot_Text";
		root_aimItem1_collectRoot_Text.init(infos[10].obj);
		registChild(root_aimItem1_collectRoot_Text);
	}
}
