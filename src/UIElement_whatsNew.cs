/*
 * Binds the update notes element to its prefab, wrapping exports 0 through 7 in typed fields.
 * These are two buttons, a raw image loader, a raw image, a background image and three texts. Each
 * wrapper is named, initialised on its exported object and handed to registChild in index order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 更新内容;
/// </summary>
public class UIElement_whatsNew:UIElement
{
	public UIButton Button_gift;
	public UIRawImageLoader Image_item;
	public UIText Text_word;
	/// <summary>
	/// The field named Button and the text Button_Text are separate exports, 3 and 4; the text is
	/// bound directly from exports rather than found through the button.
	/// </summary>
	public UIButton Button;
	public UIText Button_Text;
	public UIRawImage giftObj;
	public UIImage txt_bg1;
	public UIText Text_word1;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(exports[0].obj);
		registChild(Button_gift);
		
		// Image_item is a UIRawImageLoader, unlike giftObj at index 5, which is a plain
		// UIRawImage.
		Image_item=new UIRawImageLoader();
		Image_item.name="Image_item";
		Image_item.init(exports[1].obj);
		registChild(Image_item);
		
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[2].obj);
		registChild(Text_word);
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(exports[3].obj);
		registChild(Button);
		
		Button_Text=new UIText();
		Button_Text.name="Button_Text";
		Button_Text.init(exports[4].obj);
		registChild(Button_Text);
		
		giftObj=new UIRawImage();
		giftObj.name="giftObj";
		giftObj.init(exports[5].obj);
		registChild(giftObj);
		
		txt_bg1=new UIImage();
		txt_bg1.name="txt_bg1";
		txt_bg1.init(exports[6].obj);
		registChild(txt_bg1);
		
		Text_word1=new UIText();
		Text_word1.name="Text_word1";
		Text_word1.init(exports[7].obj);
		registChild(Text_word1);
	}
}
