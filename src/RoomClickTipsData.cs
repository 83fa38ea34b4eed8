/*
 * A timed text tip: after 2.5 s it fades out over 0.5 s, and at 3 s it deactivates and returns
 * true so the component pools it. Clear kills the tween and resets the timer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RoomClickTipsData : SceneTipsData
{
	public Tweener tweener;
	private float time;
	private bool isHide;

	public override void Clear()
	{
		base.Clear();
		if (tweener != null)
		{
			tweener.Kill();
		}
		time = 0;
		isHide = false;
	}
	public override bool Tick()
	{
		base.Tick();
		time += Time.deltaTime;
		if (time >= 2.5f && isHide == false)
		{
			isHide = true;
			var text = transform.GetComponent<Text>();
			tweener = DOTween.ToAlpha(() => text.color, x => text.color = x, 0, 0.5f);
		}

		if (time >= 3)
		{
			transform.gameObject.SetActive(false);
			return true;
		}

		return false;
	}
}
