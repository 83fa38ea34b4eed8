/*
 * Binds seven exported objects of a UI prefab to typed wrapper fields. init reads the exports from
 * the GameObject's UIElementComponent. Then, for each field in turn, it builds a wrapper, names it
 * after the field, initialises it with its export and passes it to registChild.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemEmail:UIElement
{
	public UIObject root;
	public UIText root_Text_title;
	public UIText root_Text_date;
	public UIImage root_Image_bg2;
	public UIImageLoader root_Image_mail;
	public UIImage root_Image_gift;
	public UIImage Image_bg1;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		// The root_ wrappers take indexes 0 to 5 and Image_bg1 takes index 6. The exports list
		// needs at least seven entries, or the first missing index throws.
		root=new UIObject();
		root.name="root";
		root.init(a[0].obj);
		registChild(root);

		root_Text_title=new UIText();
		root_Text_title.name="root_Text_title";
		root_Text_title.init(a[1].obj);
		registChild(root_Text_title);

		root_Text_date=new UIText();
		root_Text_date.name="root_Text_date";
		root_Text_date.init(a[2].obj);
		registChild(root_Text_date);

		root_Image_bg2=new UIImage();
		root_Image_bg2.name="root_Image_bg2";
		root_Image_bg2.init(a[3].obj);
		registChild(root_Image_bg2);

		root_Image_mail=new UIImageLoader();
		root_Image_mail.name="root_Image_mail";
		root_Image_mail.init(a[4].obj);
		registChild(root_Image_mail);

		root_Image_gift=new UIImage();
		root_Image_gift.name="root_Image_gift";
		root_Image_gift.init(a[5].obj);
		registChild(root_Image_gift);

		Image_bg1=new UIImage();
		Image_bg1.name="Image_bg1";
		Image_bg1.init(a[6].obj);
		registChild(Image_bg1);
	}
}
