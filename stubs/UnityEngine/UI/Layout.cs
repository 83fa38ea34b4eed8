// Stand-in for the Unity engine: UnityEngine.UI auto layout (layout groups, ContentSizeFitter, LayoutElement, LayoutRebuilder) computed on the RectTransforms.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	[Serializable]
	public class RectOffset
	{
		[SerializeField] private int m_Left;
		[SerializeField] private int m_Right;
		[SerializeField] private int m_Top;
		[SerializeField] private int m_Bottom;

		public RectOffset()
		{
		}

		public RectOffset(int left, int right, int top, int bottom)
		{
			m_Left = left;
			m_Right = right;
			m_Top = top;
			m_Bottom = bottom;
		}

		public int left { get { return m_Left; } set { m_Left = value; } }
		public int top { get { return m_Top; } set { m_Top = value; } }
		public int horizontal { get { return m_Left + m_Right; } }
		public int vertical { get { return m_Top + m_Bottom; } }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// Declares no members in this stub. Unity's ILayoutElement carries the min, preferred and
	/// flexible size properties and the CalculateLayoutInput methods. Here LayoutUtility reads
	/// sizes directly from LayoutElement, layout groups, Text and Image instead.
	/// </summary>
	public interface ILayoutElement
	{
	}

	public interface ILayoutIgnorer
	{
		bool ignoreLayout { get; }
	}

	/// <summary>Sizes a layout element gives; a negative value means "not set".</summary>
	public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
	{
		[SerializeField] private bool m_IgnoreLayout;
		[SerializeField] private float m_MinWidth = -1f;
		[SerializeField] private float m_MinHeight = -1f;
		[SerializeField] private float m_PreferredWidth = -1f;
		[SerializeField] private float m_PreferredHeight = -1f;
		[SerializeField] private float m_FlexibleWidth = -1f;
		[SerializeField] private float m_FlexibleHeight = -1f;

		public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; } }
		public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
		public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
		public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
		public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
		public virtual float flexibleWidth { get { return m_FlexibleWidth; } set { m_FlexibleWidth = value; } }
		public virtual float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; } }
	}

	public abstract class LayoutGroup : UIBehaviour
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();
		[SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

		public RectOffset padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}

		public TextAnchor childAlignment
		{
			get { return m_ChildAlignment; }
			set { m_ChildAlignment = value; }
		}

		protected RectTransform rectTransform { get { return transform as RectTransform; } }

		/// <summary>The active children that take part in the layout.</summary>
		protected List<RectTransform> rectChildren
		{
			get
			{
				List<RectTransform> list = new List<RectTransform>();
				foreach (Transform t in transform)
				{
					RectTransform rt = t as RectTransform;
					if (rt == null || !rt.gameObject.activeInHierarchy) continue;
					ILayoutIgnorer ig = rt.findComponent<ILayoutIgnorer>();
					if (ig != null && ig.ignoreLayout && (!(ig is Behaviour b) || b.isActiveAndEnabled)) continue;
					list.Add(rt);
				}
				return list;
			}
		}

		/// <summary>Minimum, preferred and flexible size of the group along an axis.</summary>
		internal abstract void calcSize(int axis, out float min, out float preferred, out float flexible);

		/// <summary>Positions and sizes the children along an axis.</summary>
		internal abstract void setLayout(int axis);

		protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
		{
			float requiredSpace = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
			float availableSpace = rectTransform.rect.size[axis];
			float surplusSpace = availableSpace - requiredSpace;
			float alignmentOnAxis = GetAlignmentOnAxis(axis);
			return (axis == 0 ? padding.left : padding.top) + surplusSpace * alignmentOnAxis;
		}

		protected float GetAlignmentOnAxis(int axis)
		{
			if (axis == 0) return ((int)childAlignment % 3) * 0.5f;
			return ((int)childAlignment / 3) * 0.5f;
		}

		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
		{
			rect.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Left : RectTransform.Edge.Top, pos, size);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
		}
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float m_Spacing;
		[SerializeField] protected bool m_ChildForceExpandWidth = true;
		[SerializeField] protected bool m_ChildForceExpandHeight = true;
		[SerializeField] protected bool m_ChildControlWidth = true;
		[SerializeField] protected bool m_ChildControlHeight = true;

		public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
		public bool childControlWidth { get { return m_ChildControlWidth; } set { m_ChildControlWidth = value; } }
		public bool childControlHeight { get { return m_ChildControlHeight; } set { m_ChildControlHeight = value; } }

		private void childSizes(RectTransform child, int axis, bool controlSize, bool childForceExpand, out float min, out float preferred, out float flexible)
		{
			if (!controlSize)
			{
				min = child.sizeDelta[axis];
				preferred = min;
				flexible = 0f;
			}
			else
			{
				min = LayoutUtility.GetMinSize(child, axis);
				preferred = LayoutUtility.GetPreferredSize(child, axis);
				flexible = LayoutUtility.GetFlexibleSize(child, axis);
			}
			if (childForceExpand) flexible = Mathf.Max(flexible, 1f);
		}

		protected void CalcAlongAxis(int axis, bool isVertical, out float totalMin, out float totalPreferred, out float totalFlexible)
		{
			float combinedPadding = axis == 0 ? padding.horizontal : padding.vertical;
			bool controlSize = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
			bool childForceExpandSize = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
			totalMin = combinedPadding;
			totalPreferred = combinedPadding;
			totalFlexible = 0f;
			bool alongOtherAxis = isVertical ^ (axis == 1);
			List<RectTransform> children = rectChildren;
			for (int i = 0; i < children.Count; i++)
			{
				float min, preferred, flexible;
				childSizes(children[i], axis, controlSize, childForceExpandSize, out min, out preferred, out flexible);
				if (alongOtherAxis)
				{
					totalMin = Mathf.Max(min + combinedPadding, totalMin);
					totalPreferred = Mathf.Max(preferred + combinedPadding, totalPreferred);
					totalFlexible = Mathf.Max(flexible, totalFlexible);
				}
				else
				{
					totalMin += min + spacing;
					totalPreferred += preferred + spacing;
					totalFlexible += flexible;
				}
			}
			if (!alongOtherAxis && children.Count > 0)
			{
				totalMin -= spacing;
				totalPreferred -= spacing;
			}
			totalPreferred = Mathf.Max(totalMin, totalPreferred);
		}

		protected void SetChildrenAlongAxis(int axis, bool isVertical)
		{
			float size = rectTransform.rect.size[axis];
			bool controlSize = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
			bool childForceExpandSize = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
			float alignmentOnAxis = GetAlignmentOnAxis(axis);
			bool alongOtherAxis = isVertical ^ (axis == 1);
			List<RectTransform> children = rectChildren;
			if (alongOtherAxis)
			{
				float innerSize = size - (axis == 0 ? padding.horizontal : padding.vertical);
				foreach (RectTransform child in children)
				{
					float min, preferred, flexible;
					childSizes(child, axis, controlSize, childForceExpandSize, out min, out preferred, out flexible);
					float requiredSpace = Mathf.Clamp(innerSize, min, flexible > 0f ? size : preferred);
					float startOffset = GetStartOffset(axis, requiredSpace);
					if (controlSize)
					{
						SetChildAlongAxis(child, axis, startOffset, requiredSpace);
					}
					else
					{
						float offsetInCell = (requiredSpace - child.sizeDelta[axis]) * alignmentOnAxis;
						SetChildAlongAxis(child, axis, startOffset + offsetInCell, child.sizeDelta[axis]);
					}
				}
			}
			else
			{
				float pos = axis == 0 ? padding.left : padding.top;
				float totalMin, totalPreferred, totalFlexible;
				CalcAlongAxis(axis, isVertical, out totalMin, out totalPreferred, out totalFlexible);
				float itemFlexibleMultiplier = 0f;
				float surplusSpace = size - totalPreferred;
				if (surplusSpace > 0f)
				{
					if (totalFlexible == 0f) pos = GetStartOffset(axis, totalPreferred - (axis == 0 ? padding.horizontal : padding.vertical));
					else if (totalFlexible > 0f) itemFlexibleMultiplier = surplusSpace / totalFlexible;
				}
				float minMaxLerp = 0f;
				if (totalMin != totalPreferred) minMaxLerp = Mathf.Clamp01((size - totalMin) / (totalPreferred - totalMin));
				foreach (RectTransform child in children)
				{
					float min, preferred, flexible;
					childSizes(child, axis, controlSize, childForceExpandSize, out min, out preferred, out flexible);
					float childSize = Mathf.Lerp(min, preferred, minMaxLerp);
					childSize += flexible * itemFlexibleMultiplier;
					if (controlSize)
					{
						SetChildAlongAxis(child, axis, pos, childSize);
					}
					else
					{
						float offsetInCell = (childSize - child.sizeDelta[axis]) * alignmentOnAxis;
						SetChildAlongAxis(child, axis, pos + offsetInCell, child.sizeDelta[axis]);
					}
					pos += childSize + spacing;
				}
			}
		}
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		internal override void calcSize(int axis, out float min, out float preferred, out float flexible) { CalcAlongAxis(axis, false, out min, out preferred, out flexible); }
		internal override void setLayout(int axis) { SetChildrenAlongAxis(axis, false); }
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

		[SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
		[SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
		[SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField] protected Vector2 m_Spacing = Vector2.zero;
		[SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
		[SerializeField] protected int m_ConstraintCount = 2;

		public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
		public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
		public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }

		internal override void calcSize(int axis, out float min, out float preferred, out float flexible)
		{
			int count = rectChildren.Count;
			flexible = 0f;
			if (axis == 0)
			{
				int minColumns, preferredColumns;
				if (m_Constraint == Constraint.FixedColumnCount)
				{
					minColumns = preferredColumns = m_ConstraintCount;
				}
				else if (m_Constraint == Constraint.FixedRowCount)
				{
					minColumns = preferredColumns = Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
				}
				else
				{
					minColumns = 1;
					preferredColumns = Mathf.CeilToInt(Mathf.Sqrt(count));
				}
				min = padding.horizontal + (cellSize.x + spacing.x) * minColumns - spacing.x;
				preferred = padding.horizontal + (cellSize.x + spacing.x) * preferredColumns - spacing.x;
			}
			else
			{
				int minRows;
				if (m_Constraint == Constraint.FixedColumnCount)
				{
					minRows = Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
				}
				else if (m_Constraint == Constraint.FixedRowCount)
				{
					minRows = m_ConstraintCount;
				}
				else
				{
					float width = rectTransform.rect.width;
					int cellCountX = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
					minRows = Mathf.CeilToInt(count / (float)cellCountX);
				}
				min = padding.vertical + (cellSize.y + spacing.y) * minRows - spacing.y;
				preferred = min;
			}
		}

		internal override void setLayout(int axis)
		{
			if (axis == 0)
			{
				foreach (RectTransform rect in rectChildren)
				{
					rect.anchorMin = Vector2.up;
					rect.anchorMax = Vector2.up;
					rect.sizeDelta = cellSize;
				}
				return;
			}
			List<RectTransform> children = rectChildren;
			float width = rectTransform.rect.size.x;
			float height = rectTransform.rect.size.y;
			int cellCountX = 1;
			int cellCountY = 1;
			if (m_Constraint == Constraint.FixedColumnCount)
			{
				cellCountX = m_ConstraintCount;
				if (children.Count > cellCountX) cellCountY = children.Count / cellCountX + (children.Count % cellCountX > 0 ? 1 : 0);
			}
			else if (m_Constraint == Constraint.FixedRowCount)
			{
				cellCountY = m_ConstraintCount;
				if (children.Count > cellCountY) cellCountX = children.Count / cellCountY + (children.Count % cellCountY > 0 ? 1 : 0);
			}
			else
			{
				cellCountX = cellSize.x + spacing.x <= 0 ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
				cellCountY = cellSize.y + spacing.y <= 0 ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((height - padding.vertical + spacing.y + 0.001f) / (cellSize.y + spacing.y)));
			}
			int cornerX = (int)startCorner % 2;
			int cornerY = (int)startCorner / 2;
			int cellsPerMainAxis, actualCellCountX, actualCellCountY;
			if (startAxis == Axis.Horizontal)
			{
				cellsPerMainAxis = cellCountX;
				actualCellCountX = Mathf.Clamp(cellCountX, 1, Math.Max(1, children.Count));
				actualCellCountY = Mathf.Clamp(cellCountY, 1, Mathf.CeilToInt(children.Count / (float)cellsPerMainAxis));
			}
			else
			{
				cellsPerMainAxis = cellCountY;
				actualCellCountY = Mathf.Clamp(cellCountY, 1, Math.Max(1, children.Count));
				actualCellCountX = Mathf.Clamp(cellCountX, 1, Mathf.CeilToInt(children.Count / (float)cellsPerMainAxis));
			}
			Vector2 requiredSpace = new Vector2(actualCellCountX * cellSize.x + (actualCellCountX - 1) * spacing.x, actualCellCountY * cellSize.y + (actualCellCountY - 1) * spacing.y);
			Vector2 startOffset = new Vector2(GetStartOffset(0, requiredSpace.x), GetStartOffset(1, requiredSpace.y));
			for (int i = 0; i < children.Count; i++)
			{
				int positionX, positionY;
				if (startAxis == Axis.Horizontal)
				{
					positionX = i % cellsPerMainAxis;
					positionY = i / cellsPerMainAxis;
				}
				else
				{
					positionX = i / cellsPerMainAxis;
					positionY = i % cellsPerMainAxis;
				}
				if (cornerX == 1) positionX = actualCellCountX - 1 - positionX;
				if (cornerY == 1) positionY = actualCellCountY - 1 - positionY;
				SetChildAlongAxis(children[i], 0, startOffset.x + (cellSize[0] + spacing[0]) * positionX, cellSize[0]);
				SetChildAlongAxis(children[i], 1, startOffset.y + (cellSize[1] + spacing[1]) * positionY, cellSize[1]);
			}
		}
	}

	/// <summary>Resizes its RectTransform to the layout's min or preferred size.</summary>
	public class ContentSizeFitter : UIBehaviour
	{
		public enum FitMode
		{
			Unconstrained = 0,
			MinSize = 1,
			PreferredSize = 2
		}

		[SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
		[SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

		public FitMode horizontalFit
		{
			get { return m_HorizontalFit; }
			set { m_HorizontalFit = value; LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform); }
		}

		public FitMode verticalFit
		{
			get { return m_VerticalFit; }
			set { m_VerticalFit = value; LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform); }
		}

		public virtual void SetLayoutVertical()
		{
			fit(1);
		}

		internal void fit(int axis)
		{
			FitMode mode = axis == 0 ? m_HorizontalFit : m_VerticalFit;
			RectTransform rt = transform as RectTransform;
			if (mode == FitMode.Unconstrained || rt == null) return;
			float size = mode == FitMode.MinSize ? LayoutUtility.GetMinSize(rt, axis) : LayoutUtility.GetPreferredSize(rt, axis);
			rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
		}
	}

	/// <summary>Sizes an element reports to layout: a LayoutElement's set values, a layout group's computed sizes, or a Text's or Image's own.</summary>
	public static class LayoutUtility
	{
		private static float get(RectTransform rect, int axis, int kind)
		{
			float result = 0f;
			if (rect == null) return result;
			LayoutGroup group = rect.findComponent<LayoutGroup>();
			if (group != null && group.isActiveAndEnabled)
			{
				float min, preferred, flexible;
				group.calcSize(axis, out min, out preferred, out flexible);
				result = kind == 0 ? min : kind == 1 ? preferred : flexible;
			}
			else if (kind == 1)
			{
				Text text = rect.findComponent<Text>();
				// An Image reports its sprite's pixel rect size here whatever its image type.
				// Unity divides that size by the sprite's pixels per unit relative to the canvas's
				// reference pixels per unit, and uses the border-based minimum size for Sliced and
				// Tiled images. The two agree only for a Simple image whose ratio is one.
				Image image = rect.findComponent<Image>();
				if (text != null && text.isActiveAndEnabled) result = axis == 0 ? text.preferredWidth : text.preferredHeight;
				else if (image != null && image.isActiveAndEnabled && image.overrideSprite != null) result = image.overrideSprite.rect.size[axis];
			}
			foreach (LayoutElement e in rect.GetComponents<LayoutElement>())
			{
				if (!e.isActiveAndEnabled) continue;
				float v = kind == 0 ? (axis == 0 ? e.minWidth : e.minHeight) : kind == 1 ? (axis == 0 ? e.preferredWidth : e.preferredHeight) : (axis == 0 ? e.flexibleWidth : e.flexibleHeight);
				if (v >= 0f) result = v;
			}
			return result;
		}

		public static float GetMinSize(RectTransform rect, int axis) { return get(rect, axis, 0); }

		public static float GetPreferredSize(RectTransform rect, int axis) { return Mathf.Max(get(rect, axis, 0), get(rect, axis, 1)); }

		public static float GetFlexibleSize(RectTransform rect, int axis) { return get(rect, axis, 2); }
	}

	/// <summary>Runs the layout: bottom-up sizes, then top-down child placement, horizontal then vertical, as Unity's layout rebuild.</summary>
	public static class LayoutRebuilder
	{
		private static readonly List<RectTransform> s_Dirty = new List<RectTransform>();

		public static void MarkLayoutForRebuild(RectTransform rect)
		{
			if (rect != null && !s_Dirty.Contains(rect)) s_Dirty.Add(rect);
		}

		/// <summary>A child came, went, or was shown or hidden: the parent's layout is rebuilt at the end of the frame.</summary>
		internal static void markParent(Transform parent)
		{
			RectTransform rt = parent as RectTransform;
			if (rt != null && !rt.m_Destroyed && isLayoutNode(rt)) MarkLayoutForRebuild(rt);
		}

		/// <summary>Lays out the marked roots (the host calls it once per frame, as Unity's canvas update).</summary>
		internal static void rebuildMarked()
		{
			if (s_Dirty.Count == 0) return;
			RectTransform[] dirty = s_Dirty.ToArray();
			s_Dirty.Clear();
			foreach (RectTransform rt in dirty)
			{
				if (rt == null || !rt.gameObject.activeInHierarchy) continue;
				RectTransform root = rt;
				for (Transform p = rt.parent; p is RectTransform prt && isLayoutNode(prt); p = p.parent) root = prt;
				ForceRebuildLayoutImmediate(root);
			}
		}

		private static bool isLayoutNode(RectTransform rt)
		{
			LayoutGroup g = rt.findComponent<LayoutGroup>();
			ContentSizeFitter f = rt.findComponent<ContentSizeFitter>();
			return (g != null && g.isActiveAndEnabled) || (f != null && f.isActiveAndEnabled);
		}

		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			if (layoutRoot == null || !layoutRoot.gameObject.activeInHierarchy) return;
			for (int axis = 0; axis < 2; axis++)
			{
				// ContentSizeFitters are applied in this bottom-up pass as well as in the top-down
				// one. Unity's first pass only computes layout input, and fitters resize only
				// during the control pass.
				fitBottomUp(layoutRoot, axis);
				layoutTopDown(layoutRoot, axis);
			}
		}

		private static void fitBottomUp(RectTransform rt, int axis)
		{
			foreach (Transform child in rt)
			{
				if (child is RectTransform crt && child.gameObject.activeInHierarchy) fitBottomUp(crt, axis);
			}
			ContentSizeFitter fitter = rt.findComponent<ContentSizeFitter>();
			if (fitter != null && fitter.isActiveAndEnabled) fitter.fit(axis);
		}

		private static void layoutTopDown(RectTransform rt, int axis)
		{
			ContentSizeFitter fitter = rt.findComponent<ContentSizeFitter>();
			if (fitter != null && fitter.isActiveAndEnabled) fitter.fit(axis);
			LayoutGroup group = rt.findComponent<LayoutGroup>();
			if (group != null && group.isActiveAndEnabled) group.setLayout(axis);
			foreach (Transform child in rt)
			{
				if (child is RectTransform crt && child.gameObject.activeInHierarchy) layoutTopDown(crt, axis);
			}
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>Resizes its RectTransform to keep an aspect ratio (width / height) in the chosen mode.</summary>
	[RequireComponent(typeof(RectTransform))]
	public class AspectRatioFitter : UIBehaviour
	{
		public enum AspectMode
		{
			None = 0,
			WidthControlsHeight = 1,
			HeightControlsWidth = 2,
			FitInParent = 3,
			EnvelopeParent = 4
		}

		[SerializeField] private AspectMode m_AspectMode = AspectMode.None;
		[SerializeField] private float m_AspectRatio = 1f;

		public float aspectRatio
		{
			get { return m_AspectRatio; }
			set { m_AspectRatio = value; apply(); }
		}

		/// <summary>
		/// Runs only from OnEnable and the aspectRatio setter. Unity's AspectRatioFitter also
		/// reapplies itself when the rect's dimensions change.
		/// </summary>
		private void apply()
		{
			RectTransform rt = transform as RectTransform;
			if (rt == null || !IsActive() || m_AspectRatio <= 0f) return;
			switch (m_AspectMode)
			{
				case AspectMode.WidthControlsHeight:
					rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / m_AspectRatio);
					break;
				case AspectMode.HeightControlsWidth:
					rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * m_AspectRatio);
					break;
				case AspectMode.FitInParent:
				case AspectMode.EnvelopeParent:
					RectTransform parent = rt.parent as RectTransform;
					if (parent == null) return;
					Vector2 parentSize = parent.rect.size;
					Vector2 size = new Vector2(parentSize.y * m_AspectRatio, parentSize.y);
					bool tooWide = size.x > parentSize.x;
					if (tooWide == (m_AspectMode == AspectMode.FitInParent)) size = new Vector2(parentSize.x, parentSize.x / m_AspectRatio);
					rt.anchorMin = Vector2.zero;
					rt.anchorMax = Vector2.one;
					rt.anchoredPosition = Vector2.zero;
					rt.sizeDelta = size - parentSize;
					break;
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			apply();
		}
	}
}
