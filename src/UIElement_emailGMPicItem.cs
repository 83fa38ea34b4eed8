/*
 * Binds the mail picture viewer's four exports in slot order: a display image at 0, images named
 * ButtonMinus and ButtonPlus at 1 and 2, and the back button at 3. Each is named, initialised and
 * registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

///<summary>
///邮件GM图片
///</summary>
public class UIElement_emailGMPicItem:UIElement
{
	public UIImage ImageShow;
	public UIImage ButtonMinus;
	public UIImage ButtonPlus;
	public UIButton back;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		ImageShow=new UIImage();
		ImageShow.name="ImageShow";
		ImageShow.init(infos[0].obj);
		registChild(ImageShow);
		
		ButtonMinus=new UIImage();
		ButtonMinus.name="ButtonMinus";
		ButtonMinus.init(infos[1].obj);
		registChild(ButtonMinus);
		
		ButtonPlus=new UIImage();
		ButtonPlus.name="ButtonPlus";
		ButtonPlus.init(infos[2].obj);
		registChild(ButtonPlus);
		
		back=new UIButton();
		back.name="back";
		back.init(infos[3].obj);
		registChild(back);
		
		
		
	}
}
