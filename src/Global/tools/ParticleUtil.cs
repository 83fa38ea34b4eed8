/*
 * A null transform does nothing; otherwise every particle renderer under it, the root included,
 * gets the same sortingOrder.
 */
using UnityEngine;

/// <summary>
/// 粒子特效工具
/// </summary>
public static class ParticleUtil
{
	/// <summary>
	/// 让节点下所有粒子(含未激活的)排在界面层级上: 各粒子渲染器的排序序号设为界面的层级
	/// </summary>
	public static void MatchUILayer(Transform trans,int layer)
	{
		if(trans==null)
			return;
		
		ParticleSystemRenderer[] renderers=trans.GetComponentsInChildren<ParticleSystemRenderer>(true);
		
		for(int i=0;i<renderers.Length;++i)
		{
			renderers[i].sortingOrder=layer;
		}
	}
}
