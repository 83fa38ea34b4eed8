/*
 * Static holder for the UI scene objects, which makeRoot builds lazily on the first getter call.
 * It creates an orthographic camera and a root Canvas drawn in screen-space-camera mode through
 * that camera, with a CanvasScaler. Under the root it adds a dark semi-transparent mask with its
 * own Canvas, and a transparent touch blocker that starts hidden. Touch disabling is keyed: each
 * caller disables touch under its own key, and the blocker stays shown while the set still holds
 * any key.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	/// <summary>
	/// UI控制(UI根、UI相机、遮罩、触摸开关)
	/// 根对象在第一次取用时建出
	/// </summary>
	public class UIControl
	{
		/// <summary>
		/// Unity内置的UI层
		/// </summary>
		private const int UILayer=5;

		/// <summary>
		/// 默认的触摸锁键
		/// </summary>
		private const int DefaultTouchKey=0;

		/// <summary>
		/// UI根
		/// </summary>
		private static GameObject _uiRoot;

		/// <summary>
		/// UI相机对象
		/// </summary>
		private static GameObject _uiCamera;

		/// <summary>
		/// UI遮罩
		/// </summary>
		private static GameObject _uiMask;

		/// <summary>
		/// 触摸屏蔽层
		/// </summary>
		private static GameObject _uiTouchMask;

		/// <summary>
		/// 关闭触摸的键组(为空时可触摸)
		/// </summary>
		private static IntSet _touchDisableKeys=new IntSet();

		/// <summary>
		/// UI根(带Canvas、CanvasScaler)
		/// </summary>
		public static GameObject getUIRoot()
		{
			makeRoot();
			return _uiRoot;
		}

		/// <summary>
		/// UI相机对象
		/// </summary>
		public static GameObject getUICamera()
		{
			makeRoot();
			return _uiCamera;
		}

		/// <summary>
		/// UI相机
		/// </summary>
		public static Camera getUICameraComponent()
		{
			return getUICamera().GetComponent<Camera>();
		}

		/// <summary>
		/// UI遮罩(带Canvas与半透明黑底,建出时显示,界面显隐时由游戏层淡入淡出)
		/// </summary>
		public static GameObject getUIMask()
		{
			makeRoot();
			return _uiMask;
		}

		/// <summary>
		/// 触摸屏蔽层(关闭触摸时显示)
		/// </summary>
		public static GameObject getUITouchMask()
		{
			makeRoot();
			return _uiTouchMask;
		}

		/// <summary>
		/// UI所在层
		/// </summary>
		public static int getUILayer()
		{
			return UILayer;
		}

		/// <summary>
		/// 设置是否可触摸(key为锁键,所有键都打开时才可触摸)
		/// </summary>
		public static void setTouchEnabled(bool value,int key=DefaultTouchKey)
		{
			// Keys are independent: disabling with keys 1 and 2 and then enabling 1 leaves the
			// blocker shown until 2 is enabled too.
			if(value)
				_touchDisableKeys.remove(key);
			else
				_touchDisableKeys.add(key);

			getUITouchMask().SetActive(!_touchDisableKeys.isEmpty());
		}

		private static void makeRoot()
		{
			// _uiRoot is the only built check, so every other object is created together with it
			// in this single pass.
			if(_uiRoot!=null)
				return;

			_uiCamera=new GameObject("UICamera");
			Camera camera=_uiCamera.AddComponent<Camera>();
			camera.orthographic=true;
			_uiCamera.layer=UILayer;

			_uiRoot=new GameObject("UIRoot",typeof(RectTransform));
			_uiRoot.layer=UILayer;
			Canvas canvas=_uiRoot.AddComponent<Canvas>();
			canvas.renderMode=RenderMode.ScreenSpaceCamera;
			canvas.worldCamera=camera;
			_uiRoot.AddComponent<CanvasScaler>();

			_uiMask=new GameObject("UIMask",typeof(RectTransform));
			_uiMask.layer=UILayer;
			_uiMask.transform.SetParent(_uiRoot.transform,false);
			_uiMask.AddComponent<Canvas>();
			Image maskImage=_uiMask.AddComponent<Image>();
			maskImage.color=new Color(0f,0f,0f,0.7f);

			_uiTouchMask=new GameObject("UITouchMask",typeof(RectTransform));
			_uiTouchMask.layer=UILayer;
			// Passing false keeps the local values, so the child isn't offset by the root's world
			// transform.
			_uiTouchMask.transform.SetParent(_uiRoot.transform,false);
			Image touchImage=_uiTouchMask.AddComponent<Image>();
			touchImage.color=new Color(0f,0f,0f,0f);
			// A fully transparent image still catches raycasts, so UI behind it gets no touches
			// while it is active.
			touchImage.raycastTarget=true;
			_uiTouchMask.SetActive(false);
		}
	}
}
