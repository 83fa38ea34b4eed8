/// <summary>
/// Binds the twelve exported objects of a form screen's GameObject, indices 0 to 11, to typed
/// wrappers: buttons, two input fields, a picture container and several texts. init reads the
/// UIElementComponent exports once. For each field in declaration order, it creates the wrapper,
/// names it, initialises it on its export and registers it as a child. The fields are therefore
/// null before init.
/// </summary>
public class UIModel_emailGmUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_send;
	public ShineEngine.UIButton Button_history;
	public ShineEngine.UIInputField InputField_msg;
	public ShineEngine.UIInputField InputField;
	public ShineEngine.UIText Text_gm;
	public ShineEngine.UIButton picture_add;
	public ShineEngine.UIObject pictures;
	public ShineEngine.UIText picture_add_text;
	public ShineEngine.UIText Text_history;
	public ShineEngine.UIText Placeholder;
	public ShineEngine.UIText Placeholder_1;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		Button_send=new ShineEngine.UIButton();
		Button_send.name="Button_send";
		Button_send.init(exports[1].obj);
		this.registChild(Button_send);
		Button_history=new ShineEngine.UIButton();
		Button_history.name="Button_history";
		Button_history.init(exports[2].obj);
		this.registChild(Button_history);
		// InputField_msg and InputField are separate UIInputField wrappers on exports 3 and 4.
		// They share a type, so only the field, and the export index behind it, tells them apart.
		InputField_msg=new ShineEngine.UIInputField();
		InputField_msg.name="InputField_msg";
		InputField_msg.init(exports[3].obj);
		this.registChild(InputField_msg);
		InputField=new ShineEngine.UIInputField();
		InputField.name="InputField";
		InputField.init(exports[4].obj);
		this.registChild(InputField);
		Text_gm=new ShineEngine.UIText();
		Text_gm.name="Text_gm";
		Text_gm.init(exports[5].obj);
		this.registChild(Text_gm);
		// picture_add is a button, while picture_add_text at index 8 is a separate UIText,
		// registered on its own rather than through the button.
		picture_add=new ShineEngine.UIButton();
		picture_add.name="picture_add";
		picture_add.init(exports[6].obj);
		this.registChild(picture_add);
		pictures=new ShineEngine.UIObject();
		pictures.name="pictures";
		pictures.init(exports[7].obj);
		this.registChild(pictures);
		picture_add_text=new ShineEngine.UIText();
		picture_add_text.name="picture_add_text";
		picture_add_text.init(exports[8].obj);
		this.registChild(picture_add_text);
		Text_history=new ShineEngine.UIText();
		Text_history.name="Text_history";
		Text_history.init(exports[9].obj);
		this.registChild(Text_history);
		// Placeholder and Placeholder_1 are plain UIText wrappers on the last two exports, 10 and
		// 11, bound independently of the input fields above.
		Placeholder=new ShineEngine.UIText();
		Placeholder.name="Placeholder";
		Placeholder.init(exports[10].obj);
		this.registChild(Placeholder);
		Placeholder_1=new ShineEngine.UIText();
		Placeholder_1.name="Placeholder_1";
		Placeholder_1.init(exports[11].obj);
		this.registChild(Placeholder_1);

	}
} // end class
