using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_debugUI:UIModel
{

	public override void init(GameObject obj)
	{
		base.init(obj);
		// No children are bound, but obj must still carry a UIElementComponent.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

	}
}
/// GENERATE EXPORT END
