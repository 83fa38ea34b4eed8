/*
 * Keeps one clickable bubble per build item, keyed by itemID. Each refresh takes four parameters:
 * entity, room id, furniture id and an animate flag. An existing bubble is reused or a pooled one
 * is taken, then bound to the item's anchor, or to the item itself with a global offset. Removal
 * returns bubbles to the base pool.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 场景拟人化提示
/// </summary>
public class PersonalTipsComponent : SceneTipsComponent
{
	/// <summary>
	/// Together with _idList, tracks the live bubbles; the list gives an order for removing them
	/// all.
	/// </summary>
	private readonly Dictionary<int, PersonalTipsData> _dataMap = new Dictionary<int, PersonalTipsData>();
	private readonly List<int> _idList = new List<int>();
	private Vector3 _normalScale;

	protected override SceneTipsData CreateData()
	{
		PersonalTipsData data = new PersonalTipsData();
		GameObject obj = CreateGameObject();
		data.transform = obj.transform;
		// Records the template scale from the latest created object, used as the target of the
		// pop-in tween.
		_normalScale = obj.transform.localScale;
		return data;
	}

	public override void Destory()
	{
		base.Destory();
		_dataMap.Clear();
	}

	public override void RefreshComponent()
	{
		// Any other parameter shape is ignored; the casts assume the order entity, roomId,
		// furnitureId, playAnim.
		if (m_paramArray == null || m_paramArray.Length != 4)
		{
			return;
		}
		BuildItemEntity entity = (BuildItemEntity) m_paramArray[0];
		int roomId = (int) m_paramArray[1];
		int furnitureId = (int) m_paramArray[2];
		bool playAnim = (bool) m_paramArray[3];
		SetBuildViewItem(entity, roomId, furnitureId, playAnim);
	}

	/// <summary>
	/// 创建拟人化提示点击气泡
	/// </summary>
	/// <param name="entity"></param>
	/// <param name="furnitureId"></param>
	/// <param name="playAnim"></param>
	private void SetBuildViewItem(BuildItemEntity entity, int roomId, int furnitureId, bool playAnim)
	{
		if (entity == null)
		{
			Debug.LogError("Build is null");
			return;
		}
		if (entity.gameObject == null)
		{
			return;
		}
		PersonalTipsData data;
		// The same item keeps its bubble, so repeated refreshes only update it instead of adding
		// another.
		if (_dataMap.ContainsKey(entity.itemID))
		{
			data = _dataMap[entity.itemID];
		}
		else
		{
			data = (PersonalTipsData) GetData();
			_idList.Add(entity.itemID);
			_dataMap.Add(entity.itemID, data);
		}
		data.transform.name = "personalPopItem_" + furnitureId;
		data.anchorObject = entity.Anchor != null ? entity.Anchor.gameObject : null;
		data.SetActive(true);
		data.SetInfo(roomId, furnitureId);
		if (playAnim)
		{
			data.transform.localScale = Vector3.zero;
			data.transform.DOScale(_normalScale, 0.5f);
		}
		// With its own Anchor the bubble sits 0.5 above it, since RefreshPos adds that lift.
		if (data.anchorObject != null)
		{
			//此处做兼容修改
			data.RefreshPos(Vector3.zero);
		}
		else
		{
			// Without an Anchor, the item's own object is used with the global offset, plus the
			// same 0.5 lift.
			data.anchorObject = entity.gameObject;
			data.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0],
				GGlobal.buildItemPositionOffset[1],GGlobal.buildItemPositionOffset[2]));
		}
	}

	private void RemovePopItem(int id)
	{
		if (!_dataMap.ContainsKey(id))
		{
			return;
		}
		_dataMap[id].SetActive(false);
		RemoveCurrentData(_dataMap[id]);
		_dataMap.Remove(id);
		_idList.Remove(id);
	}

	public void HideAllPopItems()
	{
		// Walks backwards because RemovePopItem deletes entries from _idList.
		for (int i = _idList.Count - 1; i >= 0; i--)
		{
			RemovePopItem(_idList[i]);
		}
	}
}
