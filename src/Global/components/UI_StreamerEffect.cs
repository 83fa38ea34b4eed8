using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面流光特效: 激活或Reset时从头播一遍流光, m_duration秒内把同节点图形自己材质上的流光进度(_StreamerProgress)由0推到1
/// </summary>
public class UI_StreamerEffect:MonoBehaviour
{
	/// <summary>
	/// 流光播一遍的时长(秒)
	/// </summary>
	public float m_duration=1f;
	
	/// <summary>
	/// 材质上流光进度的属性名
	/// </summary>
	private static readonly int ProgressId=Shader.PropertyToID("_StreamerProgress");
	
	private float _time;
	
	private bool _playing;
	
	private void OnEnable()
	{
		Reset();
	}
	
	/// <summary>
	/// 从头播一遍流光
	/// </summary>
	public void Reset()
	{
		_time=0f;
		_playing=true;
		apply(0f);
	}
	
	private void Update()
	{
		if(!_playing)
			return;
		
		_time+=Time.deltaTime;
		float progress=m_duration>0f ? Mathf.Clamp01(_time/m_duration) : 1f;
		apply(progress);
		
		if(progress>=1f)
		{
			_playing=false;
		}
	}
	
	private void apply(float progress)
	{
		Graphic graphic=GetComponent<Graphic>();
		
		// Only the effect's own material is driven, never the shared default UI material.
		if(graphic!=null && graphic.material!=null && graphic.material!=graphic.defaultMaterial)
		{
			graphic.material.SetFloat(ProgressId,progress);
		}
	}
}
