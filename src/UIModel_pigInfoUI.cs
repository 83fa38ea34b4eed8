/*
 * Binds seven exported elements, six texts and one close button, to typed fields during init. Each
 * is taken by fixed index from the root's UIElementComponent exports, named after its field and
 * registered as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 小猪说明界面
/// </summary>
public class UIModel_pigInfoUI:UIModel
{
	public UIText title_big;
	public UIText title_small;
	public UIText step_1_desc;
	public UIText step_2_desc;
	public UIText step_3_desc;
	public UIText desc_word;
	public UIButton close;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The three step descriptions sit at indices 2, 3 and 4, so inserting an export before
		// them shifts each later binding by one.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		title_big=new UIText();
		title_big.name="title_big";
		title_big.init(_eis[0].obj);
		registChild(title_big);
		
		title_small=new UIText();
		title_small.name="title_small";
		title_small.init(_eis[1].obj);
		registChild(title_small);
		
		step_1_desc=new UIText();
		step_1_desc.name="step_1_desc";
		step_1_desc.init(_eis[2].obj);
		registChild(step_1_desc);
		
		step_2_desc=new UIText();
		step_2_desc.name="step_2_desc";
		step_2_desc.init(_eis[3].obj);
		registChild(step_2_desc);
		
		step_3_desc=new UIText();
		step_3_desc.name="step_3_desc";
		step_3_desc.init(_eis[4].obj);
		registChild(step_3_desc);
		
		desc_word=new UIText();
		desc_word.name="desc_word";
		desc_word.init(_eis[5].obj);
		registChild(desc_word);
		
		close=new UIButton();
		close.name="close";
		close.init(_eis[6].obj);
		registChild(close);
	}
}
