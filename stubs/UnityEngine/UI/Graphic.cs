// Stand-in for the Unity engine: UnityEngine.UI Graphic and MaskableGraphic, the drawable UI base (colour, material, raycast target); nothing is drawn.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		private static Material s_DefaultUI;

		[SerializeField] protected Material m_Material;
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;

		public static Material defaultGraphicMaterial
		{
			get
			{
				if (s_DefaultUI == null) s_DefaultUI = new Material(Shader.Find("UI/Default"));
				return s_DefaultUI;
			}
		}

		public virtual Color color
		{
			get { return m_Color; }
			set
			{
				if (m_Color == value && m_Color.Equals(value)) return;
				m_Color = value;
				SetVerticesDirty();
			}
		}

		public virtual bool raycastTarget
		{
			get { return m_RaycastTarget; }
			set { m_RaycastTarget = value; }
		}

		public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

		public virtual Material material
		{
			get { return (m_Material != null) ? m_Material : defaultMaterial; }
			set
			{
				if (m_Material == value) return;
				m_Material = value;
				SetMaterialDirty();
			}
		}

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		[NonSerialized] private Events.UnityAction m_OnDirtyVertsCallback;

		/// <summary>Called each time the graphic's geometry is marked for rebuilding.</summary>
		public void RegisterDirtyVerticesCallback(Events.UnityAction action)
		{
			m_OnDirtyVertsCallback += action;
		}

		public void UnregisterDirtyVerticesCallback(Events.UnityAction action)
		{
			m_OnDirtyVertsCallback -= action;
		}

		public virtual void SetAllDirty()
		{
			SetVerticesDirty();
			SetMaterialDirty();
		}

		/// <summary>Rebuilds the mesh at once through OnPopulateMesh and the mesh effects (Unity does it at the next canvas update); nothing is drawn.</summary>
		public virtual void SetVerticesDirty()
		{
			if (m_OnDirtyVertsCallback != null) m_OnDirtyVertsCallback();
			if (!isActiveAndEnabled) return;
			VertexHelper vh = new VertexHelper();
			OnPopulateMesh(vh);
			foreach (IMeshModifier m in GetComponents<IMeshModifier>())
			{
				if (m is Behaviour b && !b.isActiveAndEnabled) continue;
				m.ModifyMesh(vh);
			}
		}

		/// <summary>Unity re-sends the material to the renderer; the stand-in draws nothing, so the material property already holds all there is.</summary>
		public virtual void SetMaterialDirty()
		{
		}

		/// <summary>A quad over the rect in the graphic's colour, as Unity's default.</summary>
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = rectTransform != null ? rectTransform.rect : new Rect(0f, 0f, 0f, 0f);
			Color32 c = color;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}

		public virtual void SetNativeSize()
		{
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			SetAllDirty();
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}
}
