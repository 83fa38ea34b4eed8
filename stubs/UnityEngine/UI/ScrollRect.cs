// Stand-in for the Unity engine: UnityEngine.UI.ScrollRect; normalized positions are computed from the content and viewport rects and move the content.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}

		[SerializeField] private RectTransform m_Content;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		[SerializeField] private bool m_Inertia = true;
		[SerializeField] private float m_ScrollSensitivity = 1f;
		[SerializeField] private RectTransform m_Viewport;
		[SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		/// <summary>
		/// Unity's ScrollRect moves the content by this velocity each frame and slows it down for
		/// inertia; in this stub the velocity is only stored and zeroed, so the content never
		/// coasts after a drag.
		/// </summary>
		[NonSerialized] private Vector2 m_Velocity;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public bool horizontal
		{
			get { return m_Horizontal; }
			set { m_Horizontal = value; }
		}

		public RectTransform viewport
		{
			get { return m_Viewport; }
			set { m_Viewport = value; }
		}

		public ScrollRectEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public void StopMovement()
		{
			m_Velocity = Vector2.zero;
		}

		private RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : transform as RectTransform; }
		}

		/// <summary>The view rect in its own space and the content's bounds in the same space (scale applied, rotation ignored).</summary>
		private void getBounds(out Rect view, out Rect content)
		{
			RectTransform vr = viewRect;
			view = vr.rect;
			Rect cr = m_Content.rect;
			Vector3 min = vr.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMin, cr.yMin, 0f)));
			Vector3 max = vr.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMax, cr.yMax, 0f)));
			content = Rect.MinMaxRect(Math.Min(min.x, max.x), Math.Min(min.y, max.y), Math.Max(min.x, max.x), Math.Max(min.y, max.y));
		}

		private float getNormalized(int axis)
		{
			if (m_Content == null) return 0f;
			Rect view, content;
			getBounds(out view, out content);
			float contentSize = axis == 0 ? content.width : content.height;
			float viewSize = axis == 0 ? view.width : view.height;
			float viewMin = axis == 0 ? view.xMin : view.yMin;
			float contentMin = axis == 0 ? content.xMin : content.yMin;
			if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize)) return viewMin > contentMin ? 1f : 0f;
			return (viewMin - contentMin) / (contentSize - viewSize);
		}

		private void setNormalized(float value, int axis)
		{
			if (m_Content == null) return;
			Rect view, content;
			getBounds(out view, out content);
			float contentSize = axis == 0 ? content.width : content.height;
			float viewSize = axis == 0 ? view.width : view.height;
			float hiddenLength = contentSize - viewSize;
			float contentBoundsMinPosition = (axis == 0 ? view.xMin : view.yMin) - value * hiddenLength;
			float offset = contentBoundsMinPosition - (axis == 0 ? content.xMin : content.yMin);
			if (Mathf.Abs(offset) < 0.01f) return;
			Vector3 localPosition = m_Content.localPosition;
			localPosition[axis] += offset;
			m_Content.localPosition = localPosition;
			// Unity raises onValueChanged from its per-frame update and also zeroes this axis of
			// the velocity; this stub raises the event here at once and leaves the velocity as it
			// was.
			m_OnValueChanged.Invoke(normalizedPosition);
		}

		public float horizontalNormalizedPosition
		{
			get { return getNormalized(0); }
			set { setNormalized(value, 0); }
		}

		public float verticalNormalizedPosition
		{
			get { return getNormalized(1); }
			set { setNormalized(value, 1); }
		}

		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set
			{
				setNormalized(value.x, 0);
				setNormalized(value.y, 1);
			}
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			m_Velocity = Vector2.zero;
		}

		/// <summary>Moves the content by the pointer's delta on the enabled axes.</summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (m_Content == null || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
			Vector2 delta = eventData.delta;
			if (!m_Horizontal) delta.x = 0f;
			if (!m_Vertical) delta.y = 0f;
			// Unity maps the pointer into the view's local space and clamps the content or springs
			// it back at the edges; this stub adds the raw screen delta with no limit.
			m_Content.anchoredPosition += delta;
			if (Time.unscaledDeltaTime > 0f) m_Velocity = delta / Time.unscaledDeltaTime;
			m_OnValueChanged.Invoke(normalizedPosition);
		}

		/// <summary>Ends the drag; without inertia the content stops at once.</summary>
		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (!m_Inertia) m_Velocity = Vector2.zero;
		}

		public virtual void OnScroll(PointerEventData data)
		{
			if (m_Content == null || !IsActive()) return;
			Vector2 delta = data.scrollDelta;
			delta.y *= -1f;
			if (m_Vertical && !m_Horizontal)
			{
				if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
				delta.x = 0f;
			}
			if (m_Horizontal && !m_Vertical)
			{
				if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
				delta.y = 0f;
			}
			m_Content.anchoredPosition += delta * m_ScrollSensitivity;
			m_OnValueChanged.Invoke(normalizedPosition);
		}
	}
}
