/*
 * Wires a map-tile element from the eight objects exported by the prefab's UIElementComponent,
 * each taken at a fixed index. These cover the current-position marker, the map and animator
 * roots, and the signing panel with its text, button, cost image and button label. Every wrapper
 * is named, initialized on its object and registered as a child, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_gridTaskMapItem
/// </summary>
public class UIElement_gridTaskMapItem:UIElement
{
	public UIImage Image_currentPosition;
	public UIObject mapRoot;
	public UIObject taskSigningRoot;
	public UIText Text_signing;
	public UIButton Button_signing;
	public UIImage Image_signingCost;
	public UIObject animatorRoot;
	public UIText Button_signing_Text;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Requires at least eight exports. Index 7, the button label, is read last, so a shorter
		// array throws after the earlier fields have already been set.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_currentPosition=new UIImage();
		Image_currentPosition.name="Image_currentPosition";
		Image_currentPosition.init(list[0].obj);
		registChild(Image_currentPosition);

		mapRoot=new UIObject();
		mapRoot.name="mapRoot";
		mapRoot.init(list[1].obj);
		registChild(mapRoot);

		taskSigningRoot=new UIObject();
		taskSigningRoot.name="taskSigningRoot";
		taskSigningRoot.init(list[2].obj);
		registChild(taskSigningRoot);

		Text_signing=new UIText();
		Text_signing.name="Text_signing";
		Text_signing.init(list[3].obj);
		registChild(Text_signing);

		Button_signing=new UIButton();
		Button_signing.name="Button_signing";
		Button_signing.init(list[4].obj);
		registChild(Button_signing);

		Image_signingCost=new UIImage();
		Image_signingCost.name="Image_signingCost";
		Image_signingCost.init(list[5].obj);
		registChild(Image_signingCost);

		animatorRoot=new UIObject();
		animatorRoot.name="animatorRoot";
		animatorRoot.init(list[6].obj);
		registChild(animatorRoot);

		Button_signing_Text=new UIText();
		Button_signing_Text.name="Button_signing_Text";
		Button_signing_Text.init(list[7].obj);
		registChild(Button_signing_Text);
	}
}
