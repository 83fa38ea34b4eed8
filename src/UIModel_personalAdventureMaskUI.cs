/// <summary>
/// Binds the single exported object at slot 0 to bg_mask, a raw image loader, and registers it as
/// this model's only child.
/// </summary>
public class UIModel_personalAdventureMaskUI:ShineEngine.UIModel
{
	public ShineEngine.UIRawImageLoader bg_mask;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exps=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		bg_mask=new ShineEngine.UIRawImageLoader();
		bg_mask.name="bg_mask";
		bg_mask.init(exps[0].obj);
		this.registChild(bg_mask);
	}
}
