// Stand-in for the Unity engine: Canvas and CanvasGroup (UI root and group alpha/interactable state).
using System;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}

	/// <summary>A UI root; a root canvas in screen space spans the screen (its RectTransform is sized to Screen), one drawn by a camera planeDistance in front of it.</summary>
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		[SerializeField] private RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;

		public RenderMode renderMode
		{
			get { return m_RenderMode; }
			set
			{
				m_RenderMode = value;
				fitScreen();
			}
		}

		public int sortingOrder { get; set; }

		public bool overrideSorting { get; set; }

		private Camera m_WorldCamera;

		public Camera worldCamera
		{
			get { return m_WorldCamera; }
			set
			{
				m_WorldCamera = value;
				fitScreen();
			}
		}

		public float planeDistance { get; set; } = 100f;

		/// <summary>Pixels per unit that UI content takes as its reference (100 unless set).</summary>
		public float referencePixelsPerUnit { get; set; } = 100f;

		[SerializeField] private float m_ScaleFactor = 1f;

		/// <summary>A root screen-space canvas spans Screen size divided by the scale factor.</summary>
		public float scaleFactor
		{
			get { return m_ScaleFactor; }
			set
			{
				m_ScaleFactor = value;
				fitScreen();
			}
		}

		public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }

		public bool isRootCanvas
		{
			get
			{
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					if (t.findComponent<Canvas>() != null) return false;
				}
				return true;
			}
		}

		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					Canvas c = t.findComponent<Canvas>();
					if (c != null) root = c;
				}
				return root;
			}
		}

		private void Awake()
		{
			fitScreen();
		}

		private void fitScreen()
		{
			RectTransform rt = transform as RectTransform;
			if (rt == null || m_RenderMode == RenderMode.WorldSpace || !isRootCanvas) return;
			rt.m_AnchorMin = Vector2.zero;
			rt.m_AnchorMax = Vector2.zero;
			rt.m_Pivot = new Vector2(0.5f, 0.5f);
			rt.m_SizeDelta = new Vector2(Screen.width / m_ScaleFactor, Screen.height / m_ScaleFactor);
			rt.m_LocalScale = new Vector3(m_ScaleFactor, m_ScaleFactor, m_ScaleFactor);
			rt.m_AnchoredPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
			// a canvas drawn by a camera stands planeDistance in front of it
			rt.m_LocalPosition = new Vector3(0f, 0f, m_RenderMode == RenderMode.ScreenSpaceCamera && m_WorldCamera != null ? m_WorldCamera.transform.position.z + planeDistance : 0f);
		}
	}

	/// <summary>A component that decides whether a screen point on it may receive pointer events.</summary>
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	/// <summary>Group alpha and interaction flags (Selectable.IsInteractable reads interactable up the hierarchy).</summary>
	public sealed class CanvasGroup : Behaviour
	{
		[SerializeField] private float m_Alpha = 1f;

		public float alpha
		{
			get { return m_Alpha; }
			set { m_Alpha = Mathf.Clamp01(value); }
		}

		public bool interactable { get; set; } = true;

		public bool blocksRaycasts { get; set; } = true;

		public bool ignoreParentGroups { get; set; }
	}
}
