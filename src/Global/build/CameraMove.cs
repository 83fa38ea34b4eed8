/*
 * Drives the main camera of a top-down scene with DOTween tweens, passing most target positions
 * through clampToBound. Timed moves go through startMove, which keeps at most one tween in
 * _moveTween. While a target is set and no move tween is running, LateUpdate snaps the camera to
 * that target each frame, so a SetTarget glide finishes before tracking starts. Swipe events pan
 * the camera directly, cancelling moves and following, and on release ReBounce glides it back
 * inside the bound. Zoom changes share one _sizeTween, and Set2DCamera and Back3DCamera save and
 * restore the culling mask, projection and size.
 */
using System;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using UnityEngine;

/// <summary>
/// 家园场景的主相机移动: 相机固定在高43.3处, 向下俯视30度; 负责移动, 跟随, 正交大小, 边界, 拖动与回弹, 震屏, 2D相机切换
/// </summary>
public class CameraMove : MonoBehaviour
{
	/// <summary>
	/// 相机所在的高度
	/// </summary>
	private const float CameraHeight=43.3f;
	
	/// <summary>
	/// 俯视角的正切(tan 30度), 目标点按高度差沿forward后退 高度差/它
	/// </summary>
	private static readonly float PitchTan=Mathf.Tan(30f*Mathf.Deg2Rad);
	
	/// <summary>
	/// 不指定速度时的移动速度(单位/秒)
	/// </summary>
	private const float DefaultMoveSpeed=30f;
	
	/// <summary>
	/// 不指定上限时的最长移动时间(秒)
	/// </summary>
	private const float DefaultMaxMoveTime=1.5f;
	
	/// <summary>
	/// 最短移动时间(秒)
	/// </summary>
	private const float MinMoveTime=0.2f;
	
	/// <summary>
	/// 正交大小变化的时间(秒)
	/// </summary>
	private const float SizeTweenTime=0.5f;
	
	/// <summary>
	/// 回弹的时间(秒)
	/// </summary>
	private const float BounceTime=0.3f;
	
	/// <summary>
	/// Filled lazily by the mainCamera property; read it through that property rather than
	/// directly.
	/// </summary>
	private Camera _camera;
	
	/// <summary>
	/// 是否设置过边界
	/// </summary>
	private bool _hasBound;
	
	/// <summary>
	/// Only x and z are used by clampToBound, and the two corners may be given in either order.
	/// </summary>
	private Vector3 _minBound;
	
	private Vector3 _maxBound;
	
	/// <summary>
	/// 是否响应拖动
	/// </summary>
	private bool _touchActive=true;
	
	/// <summary>
	/// 拖出边界后松手是否回弹(不回弹时拖动不能越过边界)
	/// </summary>
	private bool _bounceActive=true;
	
	/// <summary>
	/// 跟随的目标
	/// </summary>
	private GameObject _followTarget;
	
	/// <summary>
	/// 跟随目标的抬高
	/// </summary>
	private float _followHeight;
	
	/// <summary>
	/// Null when idle or once the move completes; LateUpdate checks it to decide whether following
	/// may run.
	/// </summary>
	private Tween _moveTween;
	
	private Tween _sizeTween;
	
	private Tween _shakeTween;
	
	/// <summary>
	/// 切到2D相机前的状态
	/// </summary>
	private bool _in2D;
	
	/// <summary>
	/// Written only on the first Set2DCamera call, so repeated 2D switches keep the original 3D
	/// state.
	/// </summary>
	private int _saved3DCullingMask;
	
	private bool _saved3DOrthographic;
	
	private float _saved3DSize;
	
	/// <summary>
	/// 本相机
	/// </summary>
	public Camera mainCamera
	{
		get
		{
			if(_camera==null)
			{
				_camera=GetComponent<Camera>();
			}
			
			return _camera;
		}
	}
	
	/// <summary>
	/// Handlers are attached only while the component is enabled, so a disabled camera ignores
	/// swipes.
	/// </summary>
	private void OnEnable()
	{
		BuildingInputEvent.On_Swipe+=onSwipe;
		BuildingInputEvent.On_SwipeEnd+=onSwipeEnd;
	}
	
	private void OnDisable()
	{
		BuildingInputEvent.On_Swipe-=onSwipe;
		BuildingInputEvent.On_SwipeEnd-=onSwipeEnd;
	}
	
	private void LateUpdate()
	{
		// 移动中由移动负责位置, 到达后才开始跟随
		if(_followTarget!=null && (_moveTween==null || !_moveTween.IsActive()))
		{
			// Snaps every frame with no easing; the clamp keeps the camera at the bound when the
			// target is near an edge.
			transform.position=clampToBound(getFollowPosition(_followTarget,_followHeight));
		}
	}
	
	//--位置--//
	
	/// <summary>
	/// 直接放到某位置(停止移动与跟随)
	/// </summary>
	public void SetPosition(Vector3 target)
	{
		// Killing without completing means the pending move's callback never runs.
		killMove();
		_followTarget=null;
		transform.position=clampToBound(target);
	}
	
	/// <summary>
	/// 移动到目标位置; speed不大于0时用默认速度, maxTime不大于0时用默认最长时间
	/// </summary>
	public void MoveToTargetPosition(Vector3 target,Action callback,float speed,float maxTime)
	{
		_followTarget=null;
		Vector3 end=clampToBound(target);
		float time=getMoveTime(transform.position,end,speed,maxTime);
		startMove(end,time,callback);
	}
	
	/// <summary>
	/// 冒险中的移动: 给出起点与终点; time不大于0时按距离计算. 已在终点时不移动, 回调立即执行并返回false
	/// </summary>
	public bool MoveToTargetPositionAdventure(Vector3 target,out Vector3 start,out Vector3 end,Action callback,float time)
	{
		_followTarget=null;
		start=transform.position;
		end=clampToBound(target);
		
		// A squared threshold of 0.0001 treats anything within 0.01 units as already at the end.
		if((end-start).sqrMagnitude<0.0001f)
		{
			killMove();
			callback?.Invoke();
			return false;
		}
		
		if(time<=0)
		{
			time=getMoveTime(start,end,-1,-1);
		}
		
		startMove(end,time,callback);
		return true;
	}
	
	/// <summary>
	/// 从当前位置移动到某位置要用的时间(秒)
	/// </summary>
	public float CalculateTweenTime(Vector3 cameraPos)
	{
		return getMoveTime(transform.position,clampToBound(cameraPos),-1,-1);
	}
	
	/// <summary>
	/// 跟随目标: target为null时停止跟随. isTween时先用moveTime毫秒(不大于0时按距离计算, 为0时立即)移过去并同时改正交大小, 到达后回调, 之后每帧跟随;
	/// isFixedTime时一定用moveTime, 否则moveTime只作为上限
	/// </summary>
	public void SetTarget(GameObject target,float height,float cameraSize,Action callback,bool isTween,int moveTime,bool isFixedTime)
	{
		_followTarget=target;
		_followHeight=height;
		
		if(target==null)
		{
			killMove();
			callback?.Invoke();
			return;
		}
		
		Vector3 end=clampToBound(getFollowPosition(target,height));
		
		// moveTime of 0, or no tweening, places the camera and sets the size immediately, then
		// calls back.
		if(!isTween || moveTime==0)
		{
			killMove();
			killSize();
			transform.position=end;
			mainCamera.orthographicSize=cameraSize;
			callback?.Invoke();
			return;
		}
		
		float time=getMoveTime(transform.position,end,-1,-1);
		
		// Example: a 60-unit trip gives 2 s, clamped to 1.5 s; moveTime 800 then gives min(1.5,
		// 0.8) = 0.8 s, and with isFixedTime 0.8 s is used even for a 1-unit trip.
		if(moveTime>0)
		{
			float fixedTime=moveTime/1000f;
			time=isFixedTime ? fixedTime : Mathf.Min(time,fixedTime);
		}
		
		killSize();
		// The size tween uses the move's duration, so zoom and pan end together; no ease is set on
		// it.
		_sizeTween=mainCamera.DOOrthoSize(cameraSize,time);
		startMove(end,time,callback);
	}
	
	//--正交大小--//
	
	/// <summary>
	/// 渐变到某正交大小, 完成后回调
	/// </summary>
	public void SetCameraSize(float size,Action callback=null)
	{
		killSize();
		
		// If the size already matches, no tween is made and the callback runs at once.
		if(Mathf.Approximately(mainCamera.orthographicSize,size))
		{
			callback?.Invoke();
			return;
		}
		
		_sizeTween=mainCamera.DOOrthoSize(size,SizeTweenTime).SetEase(Ease.OutQuad).OnComplete(()=>
		{
			_sizeTween=null;
			callback?.Invoke();
		});
	}
	
	/// <summary>
	/// 立即设置正交大小; keepInBound时再把相机放回边界内
	/// </summary>
	public void SetCameraSizeNoTween(float size,bool keepInBound=false)
	{
		killSize();
		mainCamera.orthographicSize=size;
		
		if(keepInBound)
		{
			killMove();
			// Killing the move first keeps a running tween from carrying the camera back out after
			// this clamp.
			transform.position=clampToBound(transform.position);
		}
	}
	
	/// <summary>
	/// 设为正交相机并立即设置正交大小
	/// </summary>
	public void SetCameraSizeParallel(float size)
	{
		killSize();
		mainCamera.orthographic=true;
		mainCamera.orthographicSize=size;
	}
	
	//--边界--//
	
	/// <summary>
	/// 设置移动边界(只限制x与z)
	/// </summary>
	public void SetCameraBound(Vector3 min,Vector3 max)
	{
		_hasBound=true;
		_minBound=min;
		_maxBound=max;
	}
	
	public Vector3 GetCameraMinBound()
	{
		return _minBound;
	}
	
	public Vector3 GetCameraMaxBound()
	{
		return _maxBound;
	}
	
	/// <summary>
	/// 拖出边界时, 松手后是否回弹
	/// </summary>
	public void ActiveBounce(bool value)
	{
		_bounceActive=value;
	}
	
	/// <summary>
	/// 在边界外时移回边界内
	/// </summary>
	public void ReBounce()
	{
		Vector3 pos=transform.position;
		Vector3 end=clampToBound(pos);
		
		// Already inside the bound, so no bounce tween is started.
		if((end-pos).sqrMagnitude<0.0001f)
			return;
		
		startMove(end,BounceTime,null);
	}
	
	//--拖动--//
	
	/// <summary>
	/// 是否响应拖动
	/// </summary>
	public void ActiveTouch(bool value)
	{
		_touchActive=value;
	}
	
	private void onSwipe(Gesture gesture)
	{
		// The height check avoids dividing by zero when computing the pixel scale below.
		if(!_touchActive || Screen.height<=0)
			return;
		
		killMove();
		_followTarget=null;
		
		// 正交相机每像素对应的世界长度; 屏幕上下方向在地面上要除以俯角的正弦
		float unit=2f*mainCamera.orthographicSize/Screen.height;
		Vector3 pos=transform.position;
		pos.x-=gesture.deltaPosition.x*unit;
		pos.z-=gesture.deltaPosition.y*unit/Mathf.Sin(30f*Mathf.Deg2Rad);
		
		// With bounce enabled the drag may overshoot the bound; onSwipeEnd pulls it back.
		transform.position=_bounceActive ? pos : clampToBound(pos);
	}
	
	private void onSwipeEnd(Gesture gesture)
	{
		if(!_touchActive)
			return;
		
		if(_bounceActive)
		{
			ReBounce();
		}
	}
	
	//--其他--//
	
	/// <summary>
	/// 停止移动与大小变化, 其回调不再执行
	/// </summary>
	public void ClearTweener()
	{
		killMove();
		killSize();
	}
	
	/// <summary>
	/// 震屏
	/// </summary>
	public void ScreenShake(float time,float strength)
	{
		if(_shakeTween!=null)
		{
			// Kill(true) completes the previous shake before the new one begins.
			_shakeTween.Kill(true);
		}
		
		_shakeTween=transform.DOShakePosition(time,Vector3.one*strength);
	}
	
	/// <summary>
	/// 切到2D相机: 记下当前的3D状态, 换成正交相机与给定的层和大小
	/// </summary>
	public void Set2DCamera(int cullingMask,float size)
	{
		if(!_in2D)
		{
			_saved3DCullingMask=mainCamera.cullingMask;
			_saved3DOrthographic=mainCamera.orthographic;
			_saved3DSize=mainCamera.orthographicSize;
			_in2D=true;
		}
		
		killSize();
		mainCamera.cullingMask=cullingMask;
		mainCamera.orthographic=true;
		mainCamera.orthographicSize=size;
	}
	
	/// <summary>
	/// 回到切2D前的3D相机状态
	/// </summary>
	public void Back3DCamera()
	{
		// Nothing was saved, so there is nothing to restore.
		if(!_in2D)
			return;
		
		_in2D=false;
		killSize();
		mainCamera.cullingMask=_saved3DCullingMask;
		mainCamera.orthographic=_saved3DOrthographic;
		mainCamera.orthographicSize=_saved3DSize;
	}
	
	//--内部--//
	
	/// <summary>
	/// 看向目标时相机的位置: 目标点抬高height后, 按与相机的高度差沿forward后退
	/// </summary>
	private Vector3 getFollowPosition(GameObject target,float height)
	{
		Vector3 pos=target.transform.position+Vector3.up*height;
		// Example: a target at y 0 with height 0 gives a difference of 43.3; divided by tan 30°
		// (about 0.577), the camera sits about 75 units back along world -z.
		float diff=Mathf.Abs(pos.y-CameraHeight);
		pos-=diff/PitchTan*Vector3.forward;
		pos.y=CameraHeight;
		return pos;
	}
	
	private Vector3 clampToBound(Vector3 pos)
	{
		if(!_hasBound)
			return pos;
		
		// Min and Max let the bound corners be passed in either order; y is left untouched.
		pos.x=Mathf.Clamp(pos.x,Mathf.Min(_minBound.x,_maxBound.x),Mathf.Max(_minBound.x,_maxBound.x));
		pos.z=Mathf.Clamp(pos.z,Mathf.Min(_minBound.z,_maxBound.z),Mathf.Max(_minBound.z,_maxBound.z));
		return pos;
	}
	
	private float getMoveTime(Vector3 from,Vector3 to,float speed,float maxTime)
	{
		if(speed<=0)
			speed=DefaultMoveSpeed;
		
		if(maxTime<=0)
			maxTime=DefaultMaxMoveTime;
		
		float time=Vector3.Distance(from,to)/speed;
		// Example: 3 units at 30 units/s is 0.1 s, raised to 0.2 s, and 90 units is 3 s, cut to
		// 1.5 s. Max keeps the range valid when maxTime is below MinMoveTime.
		return Mathf.Clamp(time,MinMoveTime,Mathf.Max(MinMoveTime,maxTime));
	}
	
	private void startMove(Vector3 end,float time,Action callback)
	{
		killMove();
		// Replaces any running move, so only the latest move's callback can fire.
		_moveTween=transform.DOMove(end,time).SetEase(Ease.OutQuad).OnComplete(()=>
		{
			_moveTween=null;
			callback?.Invoke();
		});
	}
	
	private void killMove()
	{
		if(_moveTween!=null)
		{
			// Kill without completion drops the OnComplete callback, so ClearTweener and new moves
			// silently cancel pending callbacks.
			_moveTween.Kill();
			_moveTween=null;
		}
	}
	
	private void killSize()
	{
		if(_sizeTween!=null)
		{
			_sizeTween.Kill();
			_sizeTween=null;
		}
	}
}
