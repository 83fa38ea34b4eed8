/*
 * Base pool for scene tips. currentDatas holds live tips and cacheDatas holds cleared ones for
 * reuse. GetData prefers a cached tip; at maxsize (100 by default) it recycles the oldest live
 * tip; otherwise it creates one from the template. Parameters that arrive before the template is
 * set are buffered and replayed by StartComponent. Each Tick pools tips that report they are done.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;


/// <summary>
/// 场景拟人化提示
/// </summary>
public class SceneTipsComponent
{
	protected List<SceneTipsData> currentDatas = new List<SceneTipsData>();
	protected Queue<SceneTipsData> cacheDatas = new Queue<SceneTipsData>();
	protected GameObject templateObj;
	protected int maxsize = 100;
	protected object[] m_paramArray;
	protected List<object[]> m_cacheParamArray = new List<object[]>();
	protected List<SceneTipsData> waitForRemove = new List<SceneTipsData>();

	public void SetData(GameObject templateObj)
	{
		this.templateObj = templateObj;
	}

	protected GameObject CreateGameObject()
	{
		if (null != templateObj)
		{
			GameObject go = GameObject.Instantiate(templateObj);
			go.transform.SetParent(templateObj.transform.parent, false);
			// Clones sit under the template's parent, at the origin with no rotation.
			go.transform.SetPositionAndRotation(Vector3.zero, Quaternion.Euler(Vector3.zero));
			return go;
		}
		return null;
	}

	public void RefreshComponent(object[] paramArray)
	{
		if (templateObj == null)
		{
			// Buffered until SetData provides a template; the next call with a template replays
			// them first.
			m_cacheParamArray.Add(paramArray);
		}
		else
		{
			StartComponent();
			m_paramArray = paramArray;
			RefreshComponent();
		}
	}

	public void StartComponent()
	{
		foreach (var item in m_cacheParamArray)
		{
			m_paramArray = item;
			RefreshComponent();
		}
		m_cacheParamArray.Clear();
	}

	public virtual void RefreshComponent()
	{
	}

	public virtual void InitParam()
	{
	}

	protected virtual SceneTipsData CreateData()
	{
		SceneTipsData data = new SceneTipsData();
		GameObject obj = CreateGameObject();
		data.transform = obj.transform;
		return data;
	}

	protected virtual SceneTipsData GetData()
	{
		SceneTipsData data = null;
		// A cached tip is woken; otherwise, when full, the oldest live tip is cleared and reused.
		if (cacheDatas.Count > 0)
		{
			data = cacheDatas.Dequeue();
			data.Awake();
		}
		else if(currentDatas.Count >= maxsize)
		{
			data = currentDatas[0];
			currentDatas.RemoveAt(0);
			data.Clear();
			data.Awake();
		}
		else
		{
			data = CreateData();
		}
		currentDatas.Add(data);
		return data;
	}

	public virtual void Tick()
	{
		foreach (var item in currentDatas)
		{
			if (item.Tick())
			{
				waitForRemove.Add(item);
			}
		}
		// Removal is deferred because currentDatas cannot change during the foreach.
		for (int i = 0; i < waitForRemove.Count; i++)
		{
			waitForRemove[i].Clear();
			cacheDatas.Enqueue(waitForRemove[i]);
			currentDatas.Remove(waitForRemove[i]);
		}
		waitForRemove.Clear();
	}

	public virtual void Clear()
	{
		foreach (var item in currentDatas)
		{
			item.Clear();
			cacheDatas.Enqueue(item);
		}
		currentDatas.Clear();
	}

	public virtual void Destory()
	{
		foreach (var item in currentDatas)
		{
			item.Destory();
		}
		currentDatas.Clear();

		while (cacheDatas.Count > 0)
		{
			SceneTipsData data = cacheDatas.Dequeue();
			data.Destory();
		}
		m_cacheParamArray.Clear();
	}

	public void ChangeActive(bool f)
	{
		foreach (var item in currentDatas)
		{
			item.ChangeActive(f);
		}
	}

	public void RemoveCurrentData(SceneTipsData sceneTips)
	{
		sceneTips.Clear();
		cacheDatas.Enqueue(sceneTips);
		currentDatas.Remove(sceneTips);
	}
}
