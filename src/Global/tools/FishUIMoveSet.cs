using UnityEngine;

/// <summary>
/// 钓鱼界面的运动参数(挂在鱼线节点上, 在prefab里配置)
/// </summary>
public class FishUIMoveSet : MonoBehaviour
{
	/// <summary>
	/// 鱼钩下落前的延时
	/// </summary>
	public float time;
	
	/// <summary>
	/// 鱼钩下落的曲线
	/// </summary>
	public AnimationCurve animationCurveDown;
	
	/// <summary>
	/// 鱼钩收回的曲线
	/// </summary>
	public AnimationCurve animationCurveUp;
	
	/// <summary>
	/// 鱼钩第二段收回的曲线
	/// </summary>
	public AnimationCurve animationCurveUpTwo;
	
	/// <summary>
	/// 鱼游动速度的下限
	/// </summary>
	public float moveSpeedMin;
	
	/// <summary>
	/// 鱼游动速度的上限
	/// </summary>
	public float moveSpeedMax;
	
	/// <summary>
	/// 手势带动鱼线的插值比例
	/// </summary>
	public float handSpped;
	
	/// <summary>
	/// 上钩的鱼向钩子移动的插值比例
	/// </summary>
	public float fishHookSpeedM;
	
	/// <summary>
	/// 上钩的鱼转向的插值比例
	/// </summary>
	public float fishHookSpeedQ;
}
