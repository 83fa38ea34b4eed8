/*
 * Defines the shared types, texture paths and two animated UI helpers for a boss-beating feature.
 * It holds the flow-status and hit-result enums, the plain data holders passed around the feature,
 * and the tip-word texture paths and fire labels. FireShotItem clones a shot object and plays a
 * rise, grow, drop and shrink sequence on it. FlyViewItem builds or clones an image object, flies
 * it to a target either along a curved path or in a straight line, and destroys it on arrival.
 * Each helper keeps its current tween in a field that its OnKill handler clears, and Dispose must
 * be called to destroy what it created.
 */
using System;
using DG.Tweening;
using EngineCore;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	public class BeatBossUtil
	{
		public enum BeatBossStatus
		{
			None,
			LaunchWait,      // 发射等待
			CriticalStart,   // 暴击开始
			CriticalEnd,     // 暴击结束
			Beating,         // 打击中
			ChangeOne,       // 切换到下一只
			Die,             // 最终boss死亡
			DropBox,         // 掉落宝箱
			ReceiveBox,      // 可以领取宝箱
			ReceiveBoxAndClose,//可以领取宝箱并且刚才打开了面板
			ReceiveBoxComplete,//领取宝箱完成
			ActivityEnd,     // 活动结束
		};

		public enum EnergyShowStatus
		{
			None,
			Normal,
			Before,
			Ani,
		}

		/// <summary>
		/// Hit is set to 1, so DropLayer, ChangeOne and Complete take 2, 3 and 4, and the default
		/// value 0 matches no named member.
		/// </summary>
		public enum BeatBossResultState
		{
			Hit = 1,
			DropLayer,
			ChangeOne,
			Complete,
		}

		/// <summary>
		/// ToString prints only energy, points and current reward; Id is left out.
		/// </summary>
		public class EnterGameBeforeData
		{
			public int Id;
			public int EnergyNum;          // 能量
			public int AccPoints;          // 积分
			public int CurReward;          // 当前领取的奖励
						
			public override string ToString()
			{
				return string.Format("能量:{0}, 积分：{1}, 进度：{2}", EnergyNum, AccPoints, CurReward);
			}
		}


		/// <summary>
		/// The five word constants are texture paths for fire and critical tips, while FIRE_X10 and
		/// FIRE_X5 are plain text labels.
		/// </summary>
		public const string FIRE_FiVE_TIPS_WORD = "uiTexture/Boss/boss_word_1.png";
		public const string FIRE_TEN_TIPS_WORD = "uiTexture/Boss/boss_word_2.png";
		public const string FIRE_CRITICAL_FIVE_TIPS_WORD = "uiTexture/Boss/boss_word_3.png";
		public const string FIRE_CRITICAL_TEN_TIPS_WORD = "uiTexture/Boss/boss_word_4.png";
		public const string FIRE_CRITICAL_TIPS_WORD = "uiTexture/Boss/boss_word_5.png";
		public const string FIRE_X10 = "Fire x10";
		public const string FIRE_X5 = "Fire x5";

		public class BossKillItemData
		{
			public int BossId;
			public RoleSocialData RoleData;
			public bool IsKill;
			public long BossShowTime;
		}

		public class BeatBossBeforeData
		{
			public GBeatBossConfig Config;
			public int Blood;
			public long Energy;
			public long Coin;
		}

		/// <summary>
		/// Result of one hit: which boss, how the hit ended, how many shots were fired, whether it
		/// was critical, and the reward list.
		/// </summary>
		public class BeatBossHitResult
		{
			public int BossId;
			public BeatBossResultState State;
			public int FireNum;
			public bool Critical;
			public SList<int> Rewards;
		}

		public class FireShotItem
		{
			private Sequence _effShotSequence;

			private GameObject eff_shot;
			private RectTransform transform;

			/// <summary>
			/// The clone goes under the template's own parent, so it shares that layout while the
			/// template itself is left untouched.
			/// </summary>
			public FireShotItem(UIObject shot)
			{
				eff_shot = GameObject.Instantiate(shot.gameObject, shot.transform.parent);
				transform = eff_shot.GetComponent<RectTransform>();
			}

			/// <summary>
			/// Timeline after the delay: from 0 to 0.5s it rises to y, and from 0 to 0.3s it grows
			/// to 1.5 scale. From 0.3s it shrinks to zero over 0.6s, and from 0.5s it moves to
			/// endPos.y over 0.4s, so both end at 0.9s. Only Y is tweened, so startPos.x is kept
			/// throughout.
			/// </summary>
			public void PlayShowAni(Action callback, Vector3 startPos, Vector3 endPos, float y, float delay)
			{
				// A running sequence is killed first so that two sequences never drive the same
				// transform.
				CleatAniShotState();
				_effShotSequence = DOTween.Sequence();
				SetActive(true);
				transform.localPosition = startPos;
				transform.localScale = Vector3.one;
				_effShotSequence.Join(transform.DOLocalMoveY(y, 0.5f));
				_effShotSequence.Join(transform.DOScale(Vector3.one * 1.5f, 0.3f));
				_effShotSequence.Insert(0.5f, transform.DOLocalMoveY(endPos.y, 0.4f));
				_effShotSequence.Insert(0.3f, transform.DOScale(Vector3.zero, 0.6f));
				_effShotSequence.SetDelay(delay);
				// The callback runs before the object is hidden, so it still sees the shot as
				// active.
				_effShotSequence.OnComplete(() =>
				{
					callback?.Invoke();
					SetActive(false);
				});

				_effShotSequence.OnKill(() =>
				{
					_effShotSequence = null;
				});

			}

			public void Dispose()
			{
				CleatAniShotState();

				if (eff_shot != null)
					GameObject.Destroy(eff_shot);
			}

			public void SetActive(bool b)
			{
				if (eff_shot != null)
					eff_shot.SetActive(b);
			}

			/// <summary>
			/// Kill(false) stops the sequence without jumping to its end, so OnComplete does not
			/// fire and neither the callback runs nor the object is hidden.
			/// </summary>
			private void CleatAniShotState()
			{
				if (_effShotSequence != null && _effShotSequence.IsPlaying())
				{
					_effShotSequence.Kill(false);
				}
			}
		}

		public class FlyViewItem
		{
			private GameObject _obj;
			private Tweener _tweener;
			private bool _isDispose;
			private RectTransform _rectTransform;


			public GameObject Obj
			{
				get { return _obj; }
			}

			public RectTransform RectTransform
			{
				get { return _rectTransform; }
			}

			/// <summary>
			/// Builds a fresh object and assigns the sprite directly rather than loading it by
			/// path.
			/// </summary>
			public FlyViewItem(string name, Transform parent, Sprite sprite)
			{
				_obj = new GameObject(name);
				_obj.transform.SetParent(parent);
				var img = _obj.AddComponent<ImageLoader>();
				img.image.sprite = sprite;
				img.isAutoNativeSpriteSize = true;
				img.spriteWidth = 100;
				img.spriteHeigh = 100;
				_rectTransform = _obj.GetComponent<RectTransform>();
			}

			/// <summary>
			/// Loads the image by path onto the clone, adding an ImageLoader only if the prefab
			/// lacks one.
			/// </summary>
			public FlyViewItem(string name, GameObject prefab, Transform parent, string path)
			{
				_obj = GameObject.Instantiate(prefab, parent);

				var imageLoader = GameObjectUtil.GetOrAddComponent<ImageLoader>(_obj);
				imageLoader.load(path);
				imageLoader.isAutoNativeSpriteSize = true;
				imageLoader.spriteWidth = 100;
				imageLoader.spriteHeigh = 100;
				_rectTransform = _obj.GetComponent<RectTransform>();
			}

			public FlyViewItem(string name, GameObject prefab, Transform parent)
			{
				_obj = GameObject.Instantiate(prefab, parent);
				_rectTransform = _obj.GetComponent<RectTransform>();
			}

			/// <summary>
			/// The _isDispose flag makes repeat calls harmless, for example when OnComplete
			/// disposes an item that was already disposed by hand.
			/// </summary>
			public void Dispose()
			{
				if (_isDispose)
				{
					return;
				}

				_isDispose = true;
				if (_tweener != null && _tweener.IsPlaying())
				{
					_tweener.Kill();
				}

				GameObject.Destroy(_obj);
			}

			/// <summary>
			/// Each axis is uniform in [-delta, delta] and z is zero.
			/// </summary>
			private Vector3 RandomPosition(float deltaX, float deltaY)
			{
				return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX),
					MathUtils.randomRangeF(-deltaY, deltaY));
			}

			/// <summary>
			/// The path is the current position, then a random point p1 within 150 of it, then a
			/// raised point m, then end. m lies halfway in x between p1 and end and 300 above p1.
			/// For example, with p1 = (100, -50) and end = (400, 200), m = (250, 250). CatmullRom
			/// passes through all four points. The object is activated only when the tween starts,
			/// after the delay.
			/// </summary>
			public void PlayAni(Vector3 end, float duration, float delay, Action startCallback = null)
			{
				Vector3 p1 = _rectTransform.localPosition + RandomPosition(150, 150);
				float x = (p1.x + end.x) / 2;
				float y = p1.y + 300;

				Vector3 m = new Vector3(x, y);
				Vector3[] path = new Vector3[] {_rectTransform.localPosition, p1, m, end};
				_tweener = _rectTransform.DOLocalPath(path, duration, PathType.CatmullRom)
					.OnComplete(
						() =>
						{
							VibrationControl.play(VibrationType.VibrationSmall);
							Dispose();
						})
					.OnStart(() =>
					{
						_obj.SetActive(true);
						startCallback?.Invoke();
					})
					.SetDelay(delay)
					.OnKill(() =>
					{
						_tweener = null;
					}).SetEase(Ease.OutSine);
			}

			//补间动画
			public void PlayAni2(Vector3 end, float duration, float delay, Action startCallback = null)
			{
				// Unlike PlayAni, the object is made active immediately rather than when the
				// delayed tween starts, and it moves in a straight line to end.
				_obj.SetActive(false);
				_obj.SetActive(true);
				_tweener = _rectTransform.DOLocalMove(end, duration).OnComplete(() =>
					{
						VibrationControl.play(VibrationType.VibrationSmall);
						Dispose();
					})
					.OnStart(() =>
					{
						startCallback?.Invoke();
					})
					.SetDelay(delay)
					.OnKill(() =>
					{
						_tweener = null;
					}).SetEase(Ease.OutSine);
			}
		}
	}
}
