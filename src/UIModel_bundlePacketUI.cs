/*
 * Binds the monthly mileage screen's prefab to five wrappers by export position after base.init.
 * The close button is export 0, the title and bar texts are 1 and 2, the contest text is 3 and the
 * slider is 4. The exports array must have at least five entries.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// bundlePacketUI(月里程界面)
/// </summary>
public class UIModel_bundlePacketUI:UIModel
{
	/// <summary>
	/// upgrade_close(按钮组件)
	/// </summary>
	public UIButton upgrade_close;

	/// <summary>
	/// upgrade_title(文本)
	/// </summary>
	public UIText upgrade_title;

	/// <summary>
	/// head/upgrade_txtBar(文本)
	/// </summary>
	public UIText upgrade_txtBar;

	/// <summary>
	/// head/contest(文本)
	/// </summary>
	public UIText contest;

	/// <summary>
	/// contest/Slider(滑动条)
	/// </summary>
	public UISlider Slider;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		upgrade_close=new UIButton();
		upgrade_close.name="upgrade_close";//testNoUse
		upgrade_close.init(infos[0].obj);
		registChild(upgrade_close);
		upgrade_title=new UIText();
		upgrade_title.name="upgrade_title";//testNoUse
		upgrade_title.init(infos[1].obj);
		registChild(upgrade_title);
		upgrade_txtBar=new UIText();
		upgrade_txtBar.name="upgrade_txtBar";//testNoUse
		upgrade_txtBar.init(infos[2].obj);
		registChild(upgrade_txtBar);
		// contest is wrapped as UIText even though the slider's path places Slider beneath it.
		contest=new UIText();
		contest.name="contest";//testNoUse
		contest.init(infos[3].obj);
		registChild(contest);
		// The slider gets its own export at index 4 rather than being reached through contest.
		Slider=new UISlider();
		Slider.name="Slider";//testNoUse
		Slider.init(infos[4].obj);
		registChild(Slider);
	}
}
