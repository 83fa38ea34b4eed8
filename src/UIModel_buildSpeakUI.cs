/*
 * Binds the build speech prefab's two exports after base.init: export 0 becomes the image
 * word_root and export 1 the object yun. Each is named, initialized on its GameObject and
 * registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// buildSpeakUI(建筑聊天泡泡气泡UI)
/// </summary>
public class UIModel_buildSpeakUI:UIModel
{
	/// <summary>
	/// word_root(文字气泡)
	/// </summary>
	public UIImage word_root;

	/// <summary>
	/// yun(云气泡)
	/// </summary>
	public UIObject yun;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		word_root=new UIImage();
		word_root.name="word_root";//testNoUse
		word_root.init(infos[0].obj);
		registChild(word_root);
		yun=new UIObject();
		yun.name="yun";//testNoUse
		yun.init(infos[1].obj);
		registChild(yun);
	}
}
