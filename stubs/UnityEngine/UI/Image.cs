// Stand-in for the Unity engine: UnityEngine.UI.Image and RawImage, keeping sprite/texture, fill and UV state.
using System;

namespace UnityEngine.UI
{
	public class Image : MaskableGraphic, ICanvasRaycastFilter
	{
		public enum Type
		{
			Simple = 0,
			Sliced = 1,
			Tiled = 2,
			Filled = 3
		}

		public enum FillMethod
		{
			Horizontal = 0,
			Vertical = 1,
			Radial90 = 2,
			Radial180 = 3,
			Radial360 = 4
		}

		[SerializeField] private Sprite m_Sprite;
		[NonSerialized] private Sprite m_OverrideSprite;
		[SerializeField] private Type m_Type = Type.Simple;
		[SerializeField] private bool m_PreserveAspect;
		[SerializeField] private bool m_FillCenter = true;
		[SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
		[SerializeField] private float m_FillAmount = 1f;
		[SerializeField] private bool m_FillClockwise = true;
		[SerializeField] private int m_FillOrigin;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set
			{
				if (m_Sprite == value) return;
				m_Sprite = value;
				SetAllDirty();
			}
		}

		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
			set
			{
				m_OverrideSprite = value;
				SetAllDirty();
			}
		}

		public Type type
		{
			get { return m_Type; }
			set { m_Type = value; SetVerticesDirty(); }
		}

		public bool preserveAspect
		{
			get { return m_PreserveAspect; }
			set { m_PreserveAspect = value; SetVerticesDirty(); }
		}

		public bool fillCenter
		{
			get { return m_FillCenter; }
			set { m_FillCenter = value; SetVerticesDirty(); }
		}

		public FillMethod fillMethod
		{
			get { return m_FillMethod; }
			set { m_FillMethod = value; SetVerticesDirty(); }
		}

		/// <summary>Clamped to [0, 1].</summary>
		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); }
		}

		public bool fillClockwise
		{
			get { return m_FillClockwise; }
			set { m_FillClockwise = value; SetVerticesDirty(); }
		}

		public int fillOrigin
		{
			get { return m_FillOrigin; }
			set { m_FillOrigin = value; SetVerticesDirty(); }
		}

		public override Texture mainTexture
		{
			get
			{
				Sprite s = overrideSprite;
				return s != null ? s.texture : null;
			}
		}

		[NonSerialized] private float m_AlphaHitTestMinimumThreshold;

		/// <summary>Points whose sprite alpha is below this do not receive pointer events (0 accepts all).</summary>
		public float alphaHitTestMinimumThreshold
		{
			get { return m_AlphaHitTestMinimumThreshold; }
			set { m_AlphaHitTestMinimumThreshold = value; }
		}

		/// <summary>True unless the sprite's alpha under the point is below alphaHitTestMinimumThreshold (the sprite is stretched over the rect).</summary>
		public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
		{
			if (m_AlphaHitTestMinimumThreshold <= 0f) return true;
			if (m_AlphaHitTestMinimumThreshold > 1f) return false;
			Sprite s = overrideSprite;
			if (s == null || s.texture == null) return true;
			Vector2 local;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out local)) return false;
			Rect r = rectTransform.rect;
			if (r.width <= 0f || r.height <= 0f) return false;
			float u = (local.x - r.x) / r.width, v = (local.y - r.y) / r.height;
			Rect tr = s.textureRect;
			Color c = s.texture.GetPixel((int)(tr.x + u * tr.width), (int)(tr.y + v * tr.height));
			return c.a >= m_AlphaHitTestMinimumThreshold;
		}

		/// <summary>Sizes the RectTransform to the sprite's pixel size.</summary>
		public override void SetNativeSize()
		{
			Sprite s = overrideSprite;
			if (s == null || rectTransform == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = s.rect.size;
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;
		[SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

		public Texture texture
		{
			get { return m_Texture; }
			set
			{
				if (m_Texture == value) return;
				m_Texture = value;
				SetAllDirty();
			}
		}

		public Rect uvRect
		{
			get { return m_UVRect; }
			set
			{
				m_UVRect = value;
				SetVerticesDirty();
			}
		}

		public override Texture mainTexture { get { return m_Texture; } }

		/// <summary>Sizes the RectTransform to the texture's pixel size times the UV rect.</summary>
		public override void SetNativeSize()
		{
			Texture tex = m_Texture;
			if (tex == null || rectTransform == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(tex.width * m_UVRect.width, tex.height * m_UVRect.height);
		}
	}
}
