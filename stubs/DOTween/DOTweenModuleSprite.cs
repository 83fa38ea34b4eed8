// Stand-in for DOTween's Sprite module (DG.Tweening.DOTweenModuleSprite): color and alpha shortcuts on a SpriteRenderer.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Shortcuts that tween a SpriteRenderer's color; each tween's target is the renderer.</summary>
	public static class DOTweenModuleSprite
	{
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			TweenerCore<Color, Color, ColorOptions> t = DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration);
			t.target = target;
			return t;
		}
	}
}
