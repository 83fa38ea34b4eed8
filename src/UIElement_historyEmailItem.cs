/*
 * Binds a history-mail row by wrapping seven exported objects at fixed indices. Four texts come
 * first, for date, mail, date limit and content, followed by three buttons at indices 4, 5 and 6.
 * Each wrapper is named, initialized on its object and then registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_historyEmailItem
/// </summary>
public class UIElement_historyEmailItem:UIElement
{
	public UIText Text_date;
	public UIText Text_email;
	public UIText Text_date_limit;
	public UIText Text_content;
	public UIButton Button_1;
	public UIButton Button_2;
	public UIButton Button_3;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Requires at least seven exports in this order. A missing UIElementComponent or a shorter
		// array throws and leaves the later fields unset.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_date=new UIText();
		Text_date.name="Text_date";
		Text_date.init(list[0].obj);
		registChild(Text_date);

		Text_email=new UIText();
		Text_email.name="Text_email";
		Text_email.init(list[1].obj);
		registChild(Text_email);

		Text_date_limit=new UIText();
		Text_date_limit.name="Text_date_limit";
		Text_date_limit.init(list[2].obj);
		registChild(Text_date_limit);

		Text_content=new UIText();
		Text_content.name="Text_content";
		Text_content.init(list[3].obj);
		registChild(Text_content);

		Button_1=new UIButton();
		Button_1.name="Button_1";
		Button_1.init(list[4].obj);
		registChild(Button_1);

		Button_2=new UIButton();
		Button_2.name="Button_2";
		Button_2.init(list[5].obj);
		registChild(Button_2);

		Button_3=new UIButton();
		Button_3.name="Button_3";
		Button_3.init(list[6].obj);
		registChild(Button_3);
	}
}
