/*
 * Binds a five-element popup (title, word, confirm button, mail_img image, root object) to export
 * slots 0 to 4 of the prefab's UIElementComponent, in that order, after base.init.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_finishSpecialInterUI:UIModel
{
	public UIText title;
	public UIText word;
	public UIButton confirm;
	public UIImage mail_img;
	public UIObject root;

	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// exports needs at least five entries, since infos[4] is the last lookup.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		title=new UIText();
		title.name="title";
		title.init(infos[0].obj);
		registChild(title);
		
		word=new UIText();
		word.name="word";
		word.init(infos[1].obj);
		registChild(word);
		
		confirm=new UIButton();
		confirm.name="confirm";
		confirm.init(infos[2].obj);
		registChild(confirm);
		
		mail_img=new UIImage();
		mail_img.name="mail_img";
		mail_img.init(infos[3].obj);
		registChild(mail_img);
		
		root=new UIObject();
		root.name="root";
		root.init(infos[4].obj);
		registChild(root);
		
	}
}
