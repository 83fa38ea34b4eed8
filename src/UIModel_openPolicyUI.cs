/// <summary>
/// Binds four exported objects of the policy prompt prefab to one text field and three buttons, in
/// export order.
/// </summary>
public class UIModel_openPolicyUI:ShineEngine.UIModel
{
	public ShineEngine.UIText content;
	public ShineEngine.UIButton privacy_btn;
	public ShineEngine.UIButton term_btn;
	public ShineEngine.UIButton keepOn;
	/// <summary>
	/// Needs at least four exports: slot 0 goes to content, 1 to privacy_btn, 2 to term_btn and 3
	/// to keepOn. A shorter array throws at the first missing slot.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exps=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		content=new ShineEngine.UIText();
		content.name="content";
		content.init(exps[0].obj);
		this.registChild(content);
		privacy_btn=new ShineEngine.UIButton();
		privacy_btn.name="privacy_btn";
		privacy_btn.init(exps[1].obj);
		this.registChild(privacy_btn);
		term_btn=new ShineEngine.UIButton();
		term_btn.name="term_btn";
		term_btn.init(exps[2].obj);
		this.registChild(term_btn);
		keepOn=new ShineEngine.UIButton();
		keepOn.name="keepOn";
		keepOn.init(exps[3].obj);
		this.registChild(keepOn);
	}
}
