/*
 * Plays a two-stage currency-spend animation inside a UI model. First, an effect object travels
 * along a curve from a start point to a target transform. Then a second effect at the target shows
 * the currency icon and "-amount" before the end callback runs. Both effect prefabs are loaded on
 * first use and reused after that. _viewState gates the stages so that Close stops pending loads
 * from continuing the sequence, and each stage clears the previous frame or timeout key before
 * setting its own.
 */
using System;
using Game;
using ShineEngine;
using Tripeaks.Utils;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	/// <summary>
	/// 货币消耗飞行工具
	/// </summary>
	public class CurrencyFlyTool
	{
		public HPlayer hme=HGameC.player;

		protected UIConfig _config;
		private GameObject _effectObj;
		private GameObject _effectStarEliminate;
		/// <summary>
		/// TimeDriver keys; -1 means nothing is scheduled.
		/// </summary>
		private int _frameTimeKey = -1;
		private int _timeOutTimeKey = -1;

		private UIModel _model;

		private Vector3 _endPos;
		private Vector3 _startPos;
		private Vector3 _midPos;
		private Transform _startTrans;
		private Transform _endTrans;
		public CurrencyFlyTool(UIModel model, UIConfig config)
		{
			_model = model;
			_config = config;
		}

		private string _effectPath;
		// 飞行数量
		private int _costNum;
		// 货币类型
		private int _currencyType;
		/// <summary>
		/// Set to 1 when an animation is requested and to 0 by Close; Fly and PlayCurrencyUpMove do
		/// nothing while it is 0.
		/// </summary>
		private int _viewState = 0;
		// 结束回调
		private Action _endHandler;

		public void SetEffectPath(string path)
		{
			this._effectPath = path;
		}

		/// <summary>
		/// Dispose also destroys both effect objects, while Close keeps them for reuse.
		/// </summary>
		public void Dispose()
		{
			this.ClearTimeKey();
			if (_effectObj != null)
				GameObject.Destroy(_effectObj);
			if (_effectStarEliminate != null)
				GameObject.Destroy(_effectStarEliminate);
		}

		public void Close()
		{
			_viewState = 0;
			this._endHandler = null;
			this.ClearTimeKey();
		}

		public void PlayItemFlyAni(Vector3 startPos, Transform end, int currencyType, int num,Action callback)
		{
			// Without an effect path set through SetEffectPath, nothing plays and the callback is
			// never invoked.
			if (string.IsNullOrEmpty(_effectPath))
				return;
			
			_endHandler = callback;
			// Positions are converted into the model's local space because the effects are
			// children of the model transform and are moved through localPosition.
			_startPos = _model.transform.InverseTransformPoint(startPos);
			_endPos = _model.transform.InverseTransformPoint(end.position);
			_costNum = num;
			_currencyType = currencyType;
			// Control point of the curve: 500 left of the start and 200 below the vertical
			// midpoint. For example, start (0,0) and end (100,400) give mid (-500,0).
			_midPos = new Vector3(_startPos.x - 500f, (_startPos.y + _endPos.y) / 2 - 200f);
			_viewState = 1;
			if (_effectObj != null)
			{
				Fly();
				return;
			}
			// Fly runs after the load even if instantiation failed; it returns early while
			// _effectObj is null, and the callback then never fires.
			LoadControl.loadOne(_effectPath,()=>
			{
				object obj = LoadControl.getResource(_effectPath);
				if (obj != null)
				{
					_effectObj=GameObject.Instantiate(obj as UnityEngine.Object, _model.transform) as GameObject;
				}

				Fly();
			},-1);
			
		}

		private void ClearTimeKey()
		{
			if (this._frameTimeKey > 0)
			{
				TimeDriver.instance.clearFrame(_frameTimeKey);
				this._frameTimeKey = -1;
			}

			if (this._timeOutTimeKey > 0)
			{
				TimeDriver.instance.clearTimeOut(this._timeOutTimeKey);
				this._timeOutTimeKey = -1;
			}
		}

		private void Fly()
		{
			if(_viewState==0)
				return;
			if (_effectObj == null)
			{
				return;
			}
			_effectObj.SetActive(true);

			float time = 0f;
			ClearTimeKey();
			this._frameTimeKey = TimeDriver.instance.setFrame(x =>
			{
				time += Time.deltaTime;
				// After 0.6 s the accumulated time is scaled up by 0.5% every frame, so the last
				// part of the flight speeds up.
				if (time > 0.6f)
				{
					time *= 1.005f;
				}

				if (time <= 1)
				{
					// Quadratic Bezier through the start, mid and end points; at time 0.5 the
					// weights are 0.25, 0.5 and 0.25.
					_effectObj.transform.localPosition = (1f - time) * (1f - time) * _startPos + 2 * time * (1f - time) * _midPos + time * time * _endPos;
				}
				else
				{
					GMainC.audio.playSoundByID(217, true);
					_effectObj.SetActive(false);
					this.ClearTimeKey();

					//震动
					VibrationControl.play(VibrationType.Light);
					StarBoomMove(_endPos, _costNum);

				}
			});
		}

		/// <summary>
		/// 货币摧毁飞行
		/// </summary>
		/// <param name="InEndPos">结束位置</param>
		/// <param name="InCostStar">货币数量</param>
		private void StarBoomMove(Vector3 InEndPos, int InCostStar)
		{
			if (null == _effectStarEliminate)
			{
				LoadControl.loadOne(ConstData.PATH_EFF_STAR_ELIMINATE, () =>
				{
					this._effectStarEliminate = LoadControl.getAsset(ConstData.PATH_EFF_STAR_ELIMINATE);
					this._effectStarEliminate.transform.SetParent(_model.transform);
					this.PlayCurrencyUpMove(InEndPos, InCostStar);
				}, -1);
				return;
			}
			this.PlayCurrencyUpMove(InEndPos, InCostStar);
		}

		/// <summary>
		/// 飞币动画
		/// </summary>
		/// <param name="InEndPos"></param>
		/// <param name="InCostStar"></param>
		private void PlayCurrencyUpMove(Vector3 InEndPos, int InCostStar)
		{
			if(_viewState==0)
				return;
			if (null == _effectStarEliminate)
				return;
			// The effect is placed at an offset from the flight's end point and scaled to 1.2.
			// Deactivating and then activating it restarts the effect on every play.
			_effectStarEliminate.transform.localPosition = InEndPos+new Vector3(55,-8);
			_effectStarEliminate.transform.localScale = new Vector3(1.2f,1.2f);
			_effectStarEliminate.gameObject.SetActive(false);
			_effectStarEliminate.gameObject.SetActive(true);
			ImageLoader imageStar= _effectStarEliminate.transform.Find("star/Image_star").GetComponent<ImageLoader>();
			var config = GCurrencyConfig.getG(_currencyType);
			imageStar.load(config.icon);
			_effectStarEliminate.transform.Find("star/Text_num").GetComponent<Text>().text = "-" + InCostStar;
			global::Tripeaks.Utils.SpineUtils.SetLayer(_effectStarEliminate.transform,this._config.layer);
			ClearTimeKey();
			// After 1200 ms the effect hides and the end handler runs; Close nulls that handler
			// and clears this timeout.
			_timeOutTimeKey = TimeDriver.instance.setTimeOut(() =>
			{
				if (null != _effectStarEliminate)
				{
					this._effectStarEliminate.gameObject.SetActive(false);
				}
				this._endHandler?.Invoke();
			}, 1200);
		}
	}
}
