/*
 * A furniture bubble that stores a room and furniture id. A click plays a sound, fires a guide
 * event and, only while the adventure room panel is showing, refreshes that furniture's UI.
 * Positions sit 0.5 above the given offset.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 场景拟人化提示
/// </summary>
public class PersonalTipsData : SceneTipsData
{
	private int _roomId;
	private int _furnitureId;

	protected override void Init()
	{
		base.Init();
		UIButton btn = new UIButton();
		btn.init(transform.gameObject);
		btn.click = OnClickItem;
	}

	public void RefreshPos(Vector3 offset)
	{
		worldOffsetPosition = offset + Vector3.up * 0.5f;
	}

	public void SetInfo(int roomId, int furnitureId)
	{
		_roomId = roomId;
		_furnitureId = furnitureId;
	}

	private void OnClickItem()
	{
		GMainC.audio.playSoundByID(232, true);
		GameC.guide.triggerEvent(1164);
		if (HGameUI.personalAdventureRoom.isShow)
		{
			HGameUI.personalAdventureRoom.RefreshFurnitureUI(_roomId, _furnitureId);
		}
	}
}
