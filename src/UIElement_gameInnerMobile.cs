/*
 * Binds ten exported prefab nodes to wrapper fields by export index, 0 to 9. init reads the
 * UIElementComponent exports, then builds, names, initialises and registers each slot in turn with
 * registChild. zhedang_left and zhedang_right are the only slots wrapped as UIImage; every other
 * slot is a plain UIObject.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameInnerMobile:UIElement
{
	public UIObject start_up;
	public UIObject end_up;
	public UIObject mobile_Box;
	public UIObject progress_mask;
	public UIObject progressEffectRoot;
	public UIObject mobile_BoxRoot;
	public UIObject end_right;
	public UIImage zhedang_left;
	public UIImage zhedang_right;
	public UIObject gameinnerMobileBoxItem;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Every infos index below must line up with the prefab's export order. Swapping two
		// exports of the same wrapper type silently binds the wrong node to each field.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		start_up=new UIObject();
		start_up.name="start_up";
		start_up.init(infos[0].obj);
		registChild(start_up);

		end_up=new UIObject();
		end_up.name="end_up";
		end_up.init(infos[1].obj);
		registChild(end_up);

		mobile_Box=new UIObject();
		mobile_Box.name="mobile_Box";
		mobile_Box.init(infos[2].obj);
		registChild(mobile_Box);

		progress_mask=new UIObject();
		progress_mask.name="progress_mask";
		progress_mask.init(infos[3].obj);
		registChild(progress_mask);

		progressEffectRoot=new UIObject();
		progressEffectRoot.name="progressEffectRoot";
		progressEffectRoot.init(infos[4].obj);
		registChild(progressEffectRoot);

		mobile_BoxRoot=new UIObject();
		mobile_BoxRoot.name="mobile_BoxRoot";
		mobile_BoxRoot.init(infos[5].obj);
		registChild(mobile_BoxRoot);

		end_right=new UIObject();
		end_right.name="end_right";
		end_right.init(infos[6].obj);
		registChild(end_right);

		zhedang_left=new UIImage();
		zhedang_left.name="zhedang_left";
		zhedang_left.init(infos[7].obj);
		registChild(zhedang_left);

		zhedang_right=new UIImage();
		zhedang_right.name="zhedang_right";
		zhedang_right.init(infos[8].obj);
		registChild(zhedang_right);

		// gameinnerMobileBoxItem is wrapped here as a plain UIObject at index 9. With fewer than
		// ten exports this read throws after the first nine children are registered.
		gameinnerMobileBoxItem=new UIObject();
		gameinnerMobileBoxItem.name="gameinnerMobileBoxItem";
		gameinnerMobileBoxItem.init(infos[9].obj);
		registChild(gameinnerMobileBoxItem);

	}
}
