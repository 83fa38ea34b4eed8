/*
 * Binds an escape notice. init attaches a container, an icon loader and two text fields from
 * export slots 0 to 3, naming and registering each one as a child.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerEscapeUI:UIModel
{
	/** 逃跑对象 */
	public UIObject escape;
	/** 头像 */
	public UIImageLoader escapeIcon;
	/** 名字 */
	public UIText escapeText;
	/** 提示文本 */
	public UIText escapeTextDes;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Fields are matched by position, so escapeTextDes reads arr[3].
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		escape=new UIObject();
		escape.name="escape";
		escape.init(arr[0].obj);
		registChild(escape);
		escapeIcon=new UIImageLoader();
		escapeIcon.name="escapeIcon";
		escapeIcon.init(arr[1].obj);
		registChild(escapeIcon);
		escapeText=new UIText();
		escapeText.name="escapeText";
		escapeText.init(arr[2].obj);
		registChild(escapeText);
		escapeTextDes=new UIText();
		escapeTextDes.name="escapeTextDes";
		escapeTextDes.init(arr[3].obj);
		registChild(escapeTextDes);
	}
	
	public UIModel_gameInnerEscapeUI()
	{
		
	}
}
