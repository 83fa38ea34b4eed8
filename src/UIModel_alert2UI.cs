/*
 * Binds a generic alert dialog. After base setup, init maps thirteen exports, indices 0 to 12,
 * onto its controls: a single yes button, a yes/no pair under twoBtn, an extra yes button, error,
 * title and word texts, a slider, and the common and facebook containers. Each is named after its
 * field, initialized with its export's object and registered as a child.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_alert2UI : UIModel
{
	public UIButton Button_yes;
	public UIButton twoBtn_Button_yes;
	public UIButton twoBtn_Button_no;
	public UIImage ScrollView;
	public UIObject twoBtn;
	public UIText Text_error;
	public UIObject common;
	public UIObject facebook;
	public UIText Text_Title;
	public UIButton Button_yes_ex;
	public UISlider Slider;
	public UIText Text_word1;
	public UIText Text_word;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_yes=new UIButton();
		Button_yes.name="Button_yes";
		Button_yes.init(elements[0].obj);
		registChild(Button_yes);
		
		twoBtn_Button_yes=new UIButton();
		twoBtn_Button_yes.name="twoBtn_Button_yes";
		twoBtn_Button_yes.init(elements[1].obj);
		registChild(twoBtn_Button_yes);
		
		twoBtn_Button_no=new UIButton();
		twoBtn_Button_no.name="twoBtn_Button_no";
		twoBtn_Button_no.init(elements[2].obj);
		registChild(twoBtn_Button_no);
		
		// ScrollView is bound as a UIImage, so this field exposes only what UIImage offers,
		// whatever the object's name suggests.
		ScrollView=new UIImage();
		ScrollView.name="ScrollView";
		ScrollView.init(elements[3].obj);
		registChild(ScrollView);
		
		twoBtn=new UIObject();
		twoBtn.name="twoBtn";
		twoBtn.init(elements[4].obj);
		registChild(twoBtn);
		
		Text_error=new UIText();
		Text_error.name="Text_error";
		Text_error.init(elements[5].obj);
		registChild(Text_error);
		
		common=new UIObject();
		common.name="common";
		common.init(elements[6].obj);
		registChild(common);
		
		facebook=new UIObject();
		facebook.name="facebook";
		facebook.init(elements[7].obj);
		registChild(facebook);
		
		Text_Title=new UIText();
		Text_Title.name="Text_Title";
		Text_Title.init(elements[8].obj);
		registChild(Text_Title);
		
		Button_yes_ex=new UIButton();
		Button_yes_ex.name="Button_yes_ex";
		Button_yes_ex.init(elements[9].obj);
		registChild(Button_yes_ex);
		
		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(elements[10].obj);
		registChild(Slider);
		
		Text_word1=new UIText();
		Text_word1.name="Text_word1";
		Text_word1.init(elements[11].obj);
		registChild(Text_word1);
		
		// Text_word takes the last slot, 12, after Text_word1 at 11. Export order, not name order,
		// decides which object each field gets.
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(elements[12].obj);
		registChild(Text_word);
	}
}
