/*
 * Binds a window's exported elements to typed fields: init reads the exports array of the
 * UIElementComponent on the given GameObject and wraps each entry, by position, in a UIButton,
 * UIText, UIRawImage, UIImage or UIObject. Each wrapper is named after its field, initialised on
 * its entry's object and passed to registChild. The fields are assigned only in init, so they stay
 * null until it has run. The pairing rests on array order alone, so reordering the exports shifts
 * every field onto a different element.
 */
using ShineEngine;

public class UIModel_wardrobeRecommendUI:UIModel
{
	public UIButton Button_close;
	public UIText tip_text;
	public UIButton Button_toggle;
	public UIRawImage Image_toggle;
	public UIButton LeftBuyBtn;
	public UIText One_Left;
	public UIObject Two_Left;
	public UIText Fake_Left;
	public UIText Real_Left;
	public UIRawImage RawImage_Left;
	public UIButton RightBuyBtn;
	public UIText One_Right;
	public UIObject Two_Right;
	public UIText Fake_Right;
	public UIText Real_Right;
	public UIRawImage RawImage_Right;
	public UIButton LeftLeftBtn;
	public UIImage LeftLeftImage;
	public UIButton LeftRightBtn;
	public UIImage LeftRightImage;
	public UIButton RightLeftBtn;
	public UIImage RightLeftImage;
	public UIButton RightRightBtn;
	public UIImage RightRightImage;


	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// The array must hold at least 24 entries, since indices 0 to 23 are read; a shorter array
		// makes a later read throw IndexOutOfRangeException. Any entries past 23 are ignored.
		ElementInfo[] eList=obj.transform.GetComponent<UIElementComponent>().exports;

		// Every field follows the same four steps; for example, index 0 yields a UIButton named
		// "Button_close", initialised on eList[0].obj and then registered.
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(eList[0].obj);
		registChild(Button_close);
		tip_text=new UIText();
		tip_text.name="tip_text";
		tip_text.init(eList[1].obj);
		registChild(tip_text);
		Button_toggle=new UIButton();
		Button_toggle.name="Button_toggle";
		Button_toggle.init(eList[2].obj);
		registChild(Button_toggle);
		Image_toggle=new UIRawImage();
		Image_toggle.name="Image_toggle";
		Image_toggle.init(eList[3].obj);
		registChild(Image_toggle);
		// Indices 4 to 9 form the left group: a buy button, a UIText, a UIObject, two UITexts and
		// a raw image, in that order.
		LeftBuyBtn=new UIButton();
		LeftBuyBtn.name="LeftBuyBtn";
		LeftBuyBtn.init(eList[4].obj);
		registChild(LeftBuyBtn);
		One_Left=new UIText();
		One_Left.name="One_Left";
		One_Left.init(eList[5].obj);
		registChild(One_Left);
		Two_Left=new UIObject();
		Two_Left.name="Two_Left";
		Two_Left.init(eList[6].obj);
		registChild(Two_Left);
		Fake_Left=new UIText();
		Fake_Left.name="Fake_Left";
		Fake_Left.init(eList[7].obj);
		registChild(Fake_Left);
		Real_Left=new UIText();
		Real_Left.name="Real_Left";
		Real_Left.init(eList[8].obj);
		registChild(Real_Left);
		RawImage_Left=new UIRawImage();
		RawImage_Left.name="RawImage_Left";
		RawImage_Left.init(eList[9].obj);
		registChild(RawImage_Left);
		// Indices 10 to 15 repeat the left group's layout type for type, so index n on the right
		// matches index n-6 on the left.
		RightBuyBtn=new UIButton();
		RightBuyBtn.name="RightBuyBtn";
		RightBuyBtn.init(eList[10].obj);
		registChild(RightBuyBtn);
		One_Right=new UIText();
		One_Right.name="One_Right";
		One_Right.init(eList[11].obj);
		registChild(One_Right);
		Two_Right=new UIObject();
		Two_Right.name="Two_Right";
		Two_Right.init(eList[12].obj);
		registChild(Two_Right);
		Fake_Right=new UIText();
		Fake_Right.name="Fake_Right";
		Fake_Right.init(eList[13].obj);
		registChild(Fake_Right);
		Real_Right=new UIText();
		Real_Right.name="Real_Right";
		Real_Right.init(eList[14].obj);
		registChild(Real_Right);
		RawImage_Right=new UIRawImage();
		RawImage_Right.name="RawImage_Right";
		RawImage_Right.init(eList[15].obj);
		registChild(RawImage_Right);
		// Indices 16 to 23 alternate UIButton and UIImage in four pairs: LeftLeft, LeftRight,
		// RightLeft, RightRight.
		LeftLeftBtn=new UIButton();
		LeftLeftBtn.name="LeftLeftBtn";
		LeftLeftBtn.init(eList[16].obj);
		registChild(LeftLeftBtn);
		LeftLeftImage=new UIImage();
		LeftLeftImage.name="LeftLeftImage";
		LeftLeftImage.init(eList[17].obj);
		registChild(LeftLeftImage);
		LeftRightBtn=new UIButton();
		LeftRightBtn.name="LeftRightBtn";
		LeftRightBtn.init(eList[18].obj);
		registChild(LeftRightBtn);
		LeftRightImage=new UIImage();
		LeftRightImage.name="LeftRightImage";
		LeftRightImage.init(eList[19].obj);
		registChild(LeftRightImage);
		RightLeftBtn=new UIButton();
		RightLeftBtn.name="RightLeftBtn";
		RightLeftBtn.init(eList[20].obj);
		registChild(RightLeftBtn);
		RightLeftImage=new UIImage();
		RightLeftImage.name="RightLeftImage";
		RightLeftImage.init(eList[21].obj);
		registChild(RightLeftImage);
		RightRightBtn=new UIButton();
		RightRightBtn.name="RightRightBtn";
		RightRightBtn.init(eList[22].obj);
		registChild(RightRightBtn);
		// This is the last entry read. A new field needs its export at index 24 and a matching
		// block after this one, or later indices stop lining up.
		RightRightImage=new UIImage();
		RightRightImage.name="RightRightImage";
		RightRightImage.init(eList[23].obj);
		registChild(RightRightImage);
	}
}
