using ShineEngine;

/// <summary>
/// 自动生成
/// </summary>
public class UIElement_pressPropItem:UIElement
{
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The component lookup still runs, so a prefab without UIElementComponent throws.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
	}
}
