/*
 * Binds seven exported objects of a UI prefab to typed fields: two buttons, a title text, iOS and
 * Android info texts and two Android tip texts. init calls base.init first, then walks the exports
 * array in a fixed order, wrapping, naming, initialising and registering each entry as a child.
 */
using UnityEngine;
using SObject = ShineEngine.UIObject;
using ShineEngine;
using DG.Tweening;

public class UIModel_newAppTipsUI:UIModel
{
	public UIButton toStore;
	public UIButton toGM;
	public UIText tittle;
	public UIText iosInfo;
	public UIText androidInfo;
	public UIText androidTips1;
	public UIText androidTips2;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Position decides the binding: toStore takes exports[0] and androidTips2 takes
		// exports[6], so reordering the prefab's exports rebinds the fields.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		toStore = new UIButton();
		toStore.name = "toStore";
		toStore.init(exports[0].obj);
		registChild(toStore);
		toGM = new UIButton();
		toGM.name = "toGM";
		toGM.init(exports[1].obj);
		registChild(toGM);
		tittle = new UIText();
		tittle.name = "tittle";
		tittle.init(exports[2].obj);
		registChild(tittle);
		iosInfo = new UIText();
		iosInfo.name = "iosInfo";
		iosInfo.init(exports[3].obj);
		registChild(iosInfo);
		androidInfo = new UIText();
		androidInfo.name = "androidInfo";
		androidInfo.init(exports[4].obj);
		registChild(androidInfo);
		androidTips1 = new UIText();
		androidTips1.name = "androidTips1";
		androidTips1.init(exports[5].obj);
		registChild(androidTips1);
		androidTips2 = new UIText();
		androidTips2.name = "androidTips2";
		androidTips2.init(exports[6].obj);
		registChild(androidTips2);
	}
}
