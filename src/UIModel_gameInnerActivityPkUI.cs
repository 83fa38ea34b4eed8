/*
 * Binds a two-sided versus panel. init reads fourteen exported objects and wraps each one as an
 * image loader, text, image, container or skeleton graphic. Every wrapper is registered as a
 * child. The left and right sides mirror each other with an icon, name and crown marker: the left
 * side uses slots 0 to 3, the right uses 4 to 7, and the scores sit at 8 and 9.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerActivityPkUI:UIModel
{
	/** 头像 */
	public UIImageLoader leftIcon;
	/** 名字 */
	public UIText leftName;
	/** 皇冠标识 */
	public UIImage leftking;
	/** 2D组 */
	public UIObject left;
	/** 2D组 */
	public UIObject right;
	/** 头像 */
	public UIImageLoader rightIcon;
	/** 名字 */
	public UIText rightName;
	/** 皇冠标识 */
	public UIImage rightking;
	/** 我方赢的场次 */
	public UIText leftScore;
	/** 敌方赢的场次 */
	public UIText rightScore;
	/** 特效 */
	public UISkeletonGraphic spine;
	/** 左边开始标识 */
	public UIObject leftStart;
	/** 右边开始标识 */
	public UIObject rightStart;
	/** 根对象 */
	public UIObject root;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Each field is tied to a fixed position; for example, rightking is read from arr[7]. The
		// export list therefore needs at least fourteen entries.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		leftIcon=new UIImageLoader();
		leftIcon.name="leftIcon";
		leftIcon.init(arr[0].obj);
		registChild(leftIcon);
		leftName=new UIText();
		leftName.name="leftName";
		leftName.init(arr[1].obj);
		registChild(leftName);
		leftking=new UIImage();
		leftking.name="leftking";
		leftking.init(arr[2].obj);
		registChild(leftking);
		left=new UIObject();
		left.name="left";
		left.init(arr[3].obj);
		registChild(left);
		right=new UIObject();
		right.name="right";
		right.init(arr[4].obj);
		registChild(right);
		rightIcon=new UIImageLoader();
		rightIcon.name="rightIcon";
		rightIcon.init(arr[5].obj);
		registChild(rightIcon);
		rightName=new UIText();
		rightName.name="rightName";
		rightName.init(arr[6].obj);
		registChild(rightName);
		rightking=new UIImage();
		rightking.name="rightking";
		rightking.init(arr[7].obj);
		registChild(rightking);
		leftScore=new UIText();
		leftScore.name="leftScore";
		leftScore.init(arr[8].obj);
		registChild(leftScore);
		rightScore=new UIText();
		rightScore.name="rightScore";
		rightScore.init(arr[9].obj);
		registChild(rightScore);
		// spine wraps a skeleton graphic at slot 10 and goes through the same name, init and
		// register steps as the plain controls.
		spine=new UISkeletonGraphic();
		spine.name="spine";
		spine.init(arr[10].obj);
		registChild(spine);
		leftStart=new UIObject();
		leftStart.name="leftStart";
		leftStart.init(arr[11].obj);
		registChild(leftStart);
		rightStart=new UIObject();
		rightStart.name="rightStart";
		rightStart.init(arr[12].obj);
		registChild(rightStart);
		// root is bound last, from arr[13], and is registered on this model alongside the other
		// wrappers.
		root=new UIObject();
		root.name="root";
		root.init(arr[13].obj);
		registChild(root);
	}
	
	public UIModel_gameInnerActivityPkUI()
	{
		
	}
}
