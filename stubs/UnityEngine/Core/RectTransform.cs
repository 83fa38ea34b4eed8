// Stand-in for the Unity engine: UnityEngine.RectTransform, anchors, pivot, anchored position and size computed against the parent rect.
using System;

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public enum Edge
		{
			Left = 0,
			Right = 1,
			Top = 2,
			Bottom = 3
		}

		public enum Axis
		{
			Horizontal = 0,
			Vertical = 1
		}

		[SerializeField] internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		[SerializeField] internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		[SerializeField] internal Vector2 m_AnchoredPosition = Vector2.zero;
		[SerializeField] internal Vector2 m_SizeDelta = new Vector2(100f, 100f);
		[SerializeField] internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		private RectTransform()
		{
		}

		/// <summary>The parent's rect in the parent's local space (a root canvas spans the screen).</summary>
		private Rect parentRect
		{
			get
			{
				RectTransform p = m_Parent as RectTransform;
				if ((object)p != null) return p.rect;
				return new Rect(0f, 0f, 0f, 0f);
			}
		}

		private Vector2 anchorReference
		{
			get
			{
				Rect pr = parentRect;
				Vector2 a = new Vector2(m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x, m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y);
				return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
			}
		}

		internal override Vector3 getLocalPosition()
		{
			Vector2 r = anchorReference;
			return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_LocalPosition.z);
		}

		internal override void setLocalPosition(Vector3 value)
		{
			Vector2 r = anchorReference;
			m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
			m_LocalPosition = new Vector3(0f, 0f, value.z);
		}

		public Rect rect
		{
			get
			{
				Rect pr = parentRect;
				Vector2 size = new Vector2(pr.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x, pr.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { m_AnchorMin = value; changed(); }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { m_AnchorMax = value; changed(); }
		}

		public Vector2 anchoredPosition
		{
			get { return m_AnchoredPosition; }
			set { m_AnchoredPosition = value; hasChanged = true; }
		}

		public Vector3 anchoredPosition3D
		{
			get { return new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_LocalPosition.z); }
			set
			{
				m_AnchoredPosition = new Vector2(value.x, value.y);
				m_LocalPosition = new Vector3(0f, 0f, value.z);
				hasChanged = true;
			}
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; changed(); }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set { m_Pivot = value; changed(); }
		}

		public Vector2 offsetMin
		{
			get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 offset = value - (m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot));
				m_SizeDelta -= offset;
				m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
				changed();
			}
		}

		public Vector2 offsetMax
		{
			get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 offset = value - (m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot));
				m_SizeDelta += offset;
				m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
				changed();
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			int i = (int)axis;
			Rect pr = parentRect;
			Vector2 sd = m_SizeDelta;
			sd[i] = size - (i == 0 ? pr.width : pr.height) * (m_AnchorMax[i] - m_AnchorMin[i]);
			sizeDelta = sd;
		}

		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			int axis = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
			bool end = edge == Edge.Top || edge == Edge.Right;
			float anchorValue = end ? 1f : 0f;
			Vector2 min = m_AnchorMin, max = m_AnchorMax, sd = m_SizeDelta, ap = m_AnchoredPosition;
			min[axis] = anchorValue;
			max[axis] = anchorValue;
			sd[axis] = size;
			ap[axis] = end ? -inset - size * (1f - m_Pivot[axis]) : inset + size * m_Pivot[axis];
			m_AnchorMin = min;
			m_AnchorMax = max;
			m_SizeDelta = sd;
			m_AnchoredPosition = ap;
			changed();
		}

		/// <summary>Corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			// In this stub a null array, or one with fewer than four elements, throws, unlike
			// Unity, which logs an error and returns without filling the array.
			Rect r = rect;
			fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
			fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
			fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
			fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
		}

		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			GetLocalCorners(fourCornersArray);
			Matrix4x4 m = localToWorldMatrix;
			for (int i = 0; i < 4; i++) fourCornersArray[i] = m.MultiplyPoint3x4(fourCornersArray[i]);
		}

		private void changed()
		{
			hasChanged = true;
			Host.onRectChanged(this);
		}
	}
}
