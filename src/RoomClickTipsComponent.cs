/*
 * Shows one text tip at a screen point. With maxsize 1, GetData keeps recycling the same tip. Each
 * call resets it, moves its anchor to the matching world point, sets the text at alpha 0 and fades
 * it in over 0.5 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 房间上点击拟人化tips
/// </summary>
public class RoomClickTipsComponent : SceneTipsComponent
{
	public override void InitParam()
	{
		// One slot, so a new tip replaces the one on screen.
		maxsize = 1;
	}

	protected override SceneTipsData CreateData()
	{
		var anchor = new GameObject("anchorObject");
		var template = CreateGameObject();
		return new RoomClickTipsData
		{
			transform = template.transform,
			anchorObject = anchor,
		};
	}

	public void StartTips(string str, Vector2 screenPosition)
	{
		var data = (RoomClickTipsData) GetData();
		data.Clear();
		var position = Singleton<CameraMoveControl>.Instance.mainCamera.ScreenToWorldPoint(screenPosition);
		data.anchorObject.transform.position = position;
		var text = data.transform.GetComponent<Text>();
		text.text = str;
		var color = text.color;
		color.a = 0;
		text.color = color;
		data.transform.gameObject.SetActive(true);
		// Ticks once so the tip is placed before its first frame.
		data.Tick();
		data.tweener = DOTween.ToAlpha(() => text.color, x => text.color = x, 1, 0.5f);
	}
}
