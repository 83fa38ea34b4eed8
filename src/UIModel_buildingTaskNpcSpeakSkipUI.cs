/*
 * Binds the skip layer prefab after base.init. Export 0 becomes the button Button_skip, export 1
 * the top object and export 2 the Text_skip label.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// buildingTaskNpcSpeakSkipUI(建筑任务剧情对话跳过层)
/// </summary>
public class UIModel_buildingTaskNpcSpeakSkipUI:UIModel
{
	/// <summary>
	/// Button_skip(点击)
	/// </summary>
	public UIButton Button_skip;

	/// <summary>
	/// top(上)
	/// </summary>
	public UIObject top;

	/// <summary>
	/// top/Text_skip(文本)
	/// </summary>
	public UIText Text_skip;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_skip=new UIButton();
		Button_skip.name="Button_skip";//testNoUse
		Button_skip.init(infos[0].obj);
		registChild(Button_skip);
		top=new UIObject();
		top.name="top";//testNoUse
		top.init(infos[1].obj);
		registChild(top);
		// Text_skip lies under top in its path but still has its own export, 2. It is bound
		// directly rather than looked up through top.
		Text_skip=new UIText();
		Text_skip.name="Text_skip";//testNoUse
		Text_skip.init(infos[2].obj);
		registChild(Text_skip);
	}
}
