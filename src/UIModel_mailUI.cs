/*
 * Binds the mail window's 18 exported objects to typed fields by position, slots 0 to 17, taken
 * from the exports array on the root GameObject's UIElementComponent. Two of them are generic
 * UISScrollView lists, one holding mail entries and one holding item entries, and each receives an
 * element factory before it is initialized. The rest are buttons, texts, images and one image
 * loader, each wrapped, named, initialized and registered in slot order.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using ShineEngine;

/// <summary>
/// mailUI(邮件)
/// </summary>
public class UIModel_mailUI:UIModel
{
	/// <summary>
	/// Each field is null until init fills it.
	/// </summary>
	public ShineEngine.UIButton right_Button_receive;
	public ShineEngine.UIButton right_Button_delete;
	public ShineEngine.UISScrollView<UIElement_itemEmail> sScrollView_mail;
	public ShineEngine.UIImage right_ScrollView;
	public ShineEngine.UIObject mail;
	public ShineEngine.UIObject mail_right;
	public ShineEngine.UIText right_Text_title;
	public ShineEngine.UIText right_Text_time;
	public ShineEngine.UISScrollView<UIElement_itemCommon> sScrollView_item;
	public ShineEngine.UIImage mail_Image_left;
	public ShineEngine.UIText mail_Text;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIImageLoader mail_right_Image_pic;
	public ShineEngine.UIImage Image_arrow1;
	public ShineEngine.UIImage Image_arrow2;
	public ShineEngine.UIButton Button_receiveAll;
	public ShineEngine.UIButton Button_deleteAll;
	public ShineEngine.UIText Text_word;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Positions are fixed literals, so arr needs at least 18 entries. A short array throws at
		// the first missing index and leaves every later field unset.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		
		right_Button_receive=new ShineEngine.UIButton();
		right_Button_receive.name="right_Button_receive";
		right_Button_receive.init(arr[0].obj);
		this.registChild(right_Button_receive);
		
		right_Button_delete=new ShineEngine.UIButton();
		right_Button_delete.name="right_Button_delete";
		right_Button_delete.init(arr[1].obj);
		this.registChild(right_Button_delete);
		
		sScrollView_mail=new ShineEngine.UISScrollView<UIElement_itemEmail>();
		// setCreateFunc comes before init, so this list already has its UIElement_itemEmail
		// factory when it is initialized. Each call of the lambda returns a new element.
		sScrollView_mail.setCreateFunc(()=>{return new UIElement_itemEmail();});
		sScrollView_mail.name="sScrollView_mail";
		sScrollView_mail.init(arr[2].obj);
		this.registChild(sScrollView_mail);
		
		right_ScrollView=new ShineEngine.UIImage();
		right_ScrollView.name="right_ScrollView";
		right_ScrollView.init(arr[3].obj);
		this.registChild(right_ScrollView);
		
		mail=new ShineEngine.UIObject();
		mail.name="mail";
		mail.init(arr[4].obj);
		this.registChild(mail);
		
		mail_right=new ShineEngine.UIObject();
		mail_right.name="mail_right";
		mail_right.init(arr[5].obj);
		this.registChild(mail_right);
		
		right_Text_title=new ShineEngine.UIText();
		right_Text_title.name="right_Text_title";
		right_Text_title.init(arr[6].obj);
		this.registChild(right_Text_title);
		
		right_Text_time=new ShineEngine.UIText();
		right_Text_time.name="right_Text_time";
		right_Text_time.init(arr[7].obj);
		this.registChild(right_Text_time);
		
		sScrollView_item=new ShineEngine.UISScrollView<UIElement_itemCommon>();
		// The item list uses the same order and yields UIElement_itemCommon. The two lists differ
		// only in element type and export slot (2 versus 8).
		sScrollView_item.setCreateFunc(()=>{return new UIElement_itemCommon();});
		sScrollView_item.name="sScrollView_item";
		sScrollView_item.init(arr[8].obj);
		this.registChild(sScrollView_item);
		
		mail_Image_left=new ShineEngine.UIImage();
		mail_Image_left.name="mail_Image_left";
		mail_Image_left.init(arr[9].obj);
		this.registChild(mail_Image_left);
		
		mail_Text=new ShineEngine.UIText();
		mail_Text.name="mail_Text";
		mail_Text.init(arr[10].obj);
		this.registChild(mail_Text);
		
		// Button_close sits at slot 11 here rather than slot 0, so every index belongs to this
		// prefab's own export order.
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(arr[11].obj);
		this.registChild(Button_close);
		
		mail_right_Image_pic=new ShineEngine.UIImageLoader();
		mail_right_Image_pic.name="mail_right_Image_pic";
		mail_right_Image_pic.init(arr[12].obj);
		this.registChild(mail_right_Image_pic);
		
		Image_arrow1=new ShineEngine.UIImage();
		Image_arrow1.name="Image_arrow1";
		Image_arrow1.init(arr[13].obj);
		this.registChild(Image_arrow1);
		
		Image_arrow2=new ShineEngine.UIImage();
		Image_arrow2.name="Image_arrow2";
		Image_arrow2.init(arr[14].obj);
		this.registChild(Image_arrow2);
		
		Button_receiveAll=new ShineEngine.UIButton();
		Button_receiveAll.name="Button_receiveAll";
		Button_receiveAll.init(arr[15].obj);
		this.registChild(Button_receiveAll);
		
		Button_deleteAll=new ShineEngine.UIButton();
		Button_deleteAll.name="Button_deleteAll";
		Button_deleteAll.init(arr[16].obj);
		this.registChild(Button_deleteAll);
		
		// Text_word in slot 17 is the last binding.
		Text_word=new ShineEngine.UIText();
		Text_word.name="Text_word";
		Text_word.init(arr[17].obj);
		this.registChild(Text_word);
	}
}
