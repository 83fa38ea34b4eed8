/*
 * Binds four exported objects, by index 0 to 3, to a check image, a text, a second image and an
 * image loader, registering each as a child of this element.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_functionBuildingGuideItem : UIElement
{
	public UIImage check;
	public UIText txt;
	public UIImage wenhao;
	public UIImageLoader jiaju;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// A prefab with fewer than four exports throws here when a missing slot is read.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		check=new UIImage();
		check.name="check";
		check.init(a[0].obj);
		registChild(check);
		txt=new UIText();
		txt.name="txt";
		txt.init(a[1].obj);
		registChild(txt);
		wenhao=new UIImage();
		wenhao.name="wenhao";
		wenhao.init(a[2].obj);
		registChild(wenhao);
		jiaju=new UIImageLoader();
		jiaju.name="jiaju";
		jiaju.init(a[3].obj);
		registChild(jiaju);
	}
}
