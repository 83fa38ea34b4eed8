/*
 * Binds five exported objects, indices 0 to 4, to two buttons, two texts and an input field, each
 * created, named after its field, initialized and registered in that order. Fields are null until
 * init runs, and fewer than five exports make init throw.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_cancelAccountUI:UIModel
{
	public UIButton btn_yes;
	public UIButton btn_no;
	public UIText title;
	public UIText content;
	public UIInputField input;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		btn_yes=new UIButton();
		btn_yes.name="btn_yes";
		btn_yes.init(exports[0].obj);
		registChild(btn_yes);
		btn_no=new UIButton();
		btn_no.name="btn_no";
		btn_no.init(exports[1].obj);
		registChild(btn_no);
		title=new UIText();
		title.name="title";
		title.init(exports[2].obj);
		registChild(title);
		content=new UIText();
		content.name="content";
		content.init(exports[3].obj);
		registChild(content);
		input=new UIInputField();
		input.name="input";
		input.init(exports[4].obj);
		registChild(input);
	}
}
