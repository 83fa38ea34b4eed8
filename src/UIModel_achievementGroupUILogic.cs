/*
 * Binds the skeleton screen of the achievement group model, wrapping exports 0 through 6. Four
 * UIObject fields (achieve, memory, career, cardCollect) come first, then label_up, a
 * UISkeletonGraphic named hand, and label. Each child is named, initialised on its exported object
 * and registered in index order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 成就集合 骨架界面;
/// </summary>
public class UIModel_achievementGroupUILogic:UIModel
{
	public UIObject achieve;
	public UIObject memory;
	public UIObject career;
	public UIObject cardCollect;
	
	public UIObject label_up;
	
	public UISkeletonGraphic hand;
	
	public UIObject label;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		achieve=new UIObject();
		achieve.name="achieve";
		achieve.init(exports[0].obj);
		registChild(achieve);
		
		memory=new UIObject();
		memory.name="memory";
		memory.init(exports[1].obj);
		registChild(memory);
		
		career=new UIObject();
		career.name="career";
		career.init(exports[2].obj);
		registChild(career);
		
		cardCollect=new UIObject();
		cardCollect.name="cardCollect";
		cardCollect.init(exports[3].obj);
		registChild(cardCollect);
		
		label_up=new UIObject();
		label_up.name="label_up";
		label_up.init(exports[4].obj);
		registChild(label_up);
		
		// hand is the only child bound as a UISkeletonGraphic; changing its type means the export
		// at index 5 must suit the new wrapper.
		hand=new UISkeletonGraphic();
		hand.name="hand";
		hand.init(exports[5].obj);
		registChild(hand);
		
		label=new UIObject();
		label.name="label";
		label.init(exports[6].obj);
		registChild(label);
	}
}
