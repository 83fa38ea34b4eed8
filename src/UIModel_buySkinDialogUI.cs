/*
 * Binds two exported objects by fixed index, exports[0] to the text Text_word and exports[1] to
 * the image Image_npc, each named, initialized and registered as a child.
 */
using UnityEngine;
using ShineEngine;
/// <summary>
/// 开场对话
/// </summary>
public class UIModel_buySkinDialogUI:UIModel
{
	public UIText Text_word;
	public UIImage Image_npc;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[0].obj);
		registChild(Text_word);
		Image_npc=new UIImage();
		Image_npc.name="Image_npc";
		Image_npc.init(exports[1].obj);
		registChild(Image_npc);
	}
}
