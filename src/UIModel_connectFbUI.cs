/*
 * Binds a title label and three buttons, named for FB, Apple and Google, to the first four exports
 * of the prefab by position.
 */
using ShineEngine;

public class UIModel_connectFbUI:UIModel
{
	public UIText title;
	public UIButton btnFB;
	public UIButton btnApple;
	public UIButton btnGoogle;
	/// <summary>
	/// The prefab's exports must be in the order title, FB, Apple, Google to match indices 0 to 3.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		title=new UIText();
		title.name="title";
		title.init(export[0].obj);
		registChild(title);
		btnFB=new UIButton();
		btnFB.name="btnFB";
		btnFB.init(export[1].obj);
		registChild(btnFB);
		btnApple=new UIButton();
		btnApple.name="btnApple";
		btnApple.init(export[2].obj);
		registChild(btnApple);
		btnGoogle=new UIButton();
		btnGoogle.name="btnGoogle";
		btnGoogle.init(export[3].obj);
		registChild(btnGoogle);
	}
}
