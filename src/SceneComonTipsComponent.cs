using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ShineEngine;

public class SceneComonTipsComponent : SceneTipsComponent
{
	private Dictionary<int, SceneCommonTipsData> m_tipsDic = new Dictionary<int, SceneCommonTipsData>();

	private int idCount = 0;

	protected override SceneTipsData CreateData()
	{
		return new SceneCommonTipsData();
	}

	public int LoadTips(string prefabPath, GameObject anchorObj, Vector2 offsetPosition)
	{
		SceneCommonTipsData sceneTips = (SceneCommonTipsData)GetData();
		sceneTips.anchorObject = anchorObj;
		sceneTips.Init(prefabPath, offsetPosition);
		// GetData may hand back a live tip, so its old id is dropped first (none found gives 0, an
		// id never issued), or RemoveTips on that id would destroy the reused tip.
		m_tipsDic.Remove(m_tipsDic.FirstOrDefault(pair => pair.Value == sceneTips).Key);
		// Ids start at 1 and only grow, so a removed id is never issued again.
		m_tipsDic.Add(++idCount, sceneTips);
		return idCount;
	}

	public void RemoveTips(int id)
	{
		if (!m_tipsDic.ContainsKey(id))
		{
			// Unknown or already-removed ids are only logged.
			Ctrl.errorLog("SceneCommonTipsComponent不存在Id," + id);
			return;
		}
		m_tipsDic[id].Destory();
		currentDatas.Remove(m_tipsDic[id]);
		m_tipsDic.Remove(id);
	}

	public override void Destory()
	{
		base.Destory();
		m_tipsDic.Clear();
	}
}
