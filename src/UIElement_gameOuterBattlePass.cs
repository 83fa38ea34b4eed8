/*
 * Binds eight exported prefab nodes, indices 0 to 7, to wrapper fields: three texts, an image, a
 * button and three plain objects. init reads the exports array from the UIElementComponent. For
 * each slot in order, it constructs the wrapper, names it, initialises it with that slot's
 * GameObject and registers it.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameOuterBattlePass:UIElement
{
	public UIText text_countDown;
	public UIImage red;
	public UIText text_progress;
	public UIObject progrerssRoot;
	public UIObject img_progress;
	public UIButton btn_battlePass;
	public UIObject eff;
	public UIText text_open;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		text_countDown=new UIText();
		text_countDown.name="text_countDown";
		text_countDown.init(infos[0].obj);
		registChild(text_countDown);

		red=new UIImage();
		red.name="red";
		red.init(infos[1].obj);
		registChild(red);

		text_progress=new UIText();
		text_progress.name="text_progress";
		text_progress.init(infos[2].obj);
		registChild(text_progress);

		// The name string "progrerssRoot" is set exactly as the field is spelled, so renaming one
		// without the other makes them differ.
		progrerssRoot=new UIObject();
		progrerssRoot.name="progrerssRoot";
		progrerssRoot.init(infos[3].obj);
		registChild(progrerssRoot);

		img_progress=new UIObject();
		img_progress.name="img_progress";
		img_progress.init(infos[4].obj);
		registChild(img_progress);

		btn_battlePass=new UIButton();
		btn_battlePass.name="btn_battlePass";
		btn_battlePass.init(infos[5].obj);
		registChild(btn_battlePass);

		eff=new UIObject();
		eff.name="eff";
		eff.init(infos[6].obj);
		registChild(eff);

		text_open=new UIText();
		text_open.name="text_open";
		text_open.init(infos[7].obj);
		registChild(text_open);

	}
}
