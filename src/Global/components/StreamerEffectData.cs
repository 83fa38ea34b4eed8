using UnityEngine;

/// <summary>
/// 界面流光特效: 挂在特效节点上, 记着流光播一遍的时长(秒), 界面据此等特效播完
/// </summary>
public class StreamerEffectData:MonoBehaviour
{
	/// <summary>
	/// 流光播一遍的时长(秒)
	/// </summary>
	public float m_duration=1f;
}
