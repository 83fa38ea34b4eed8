// Stand-in for the Unity engine: UnityEngine.UI.Image and RawImage, keeping sprite/texture, fill and UV state.
using System;

namespace UnityEngine.UI
{
	public class Image : MaskableGraphic, ICanvasRaycastFilter
	{
		[SerializeField] private Sprite m_Sprite;
		[NonSerialized] private Sprite m_OverrideSprite;
		[SerializeField] private bool m_PreserveAspect;
		[SerializeField] private float m_FillAmount = 1f;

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

		public bool preserveAspect
		{
			get { return m_PreserveAspect; }
			set { m_PreserveAspect = value; SetVerticesDirty(); }
		}

		/// <summary>Clamped to [0, 1].</summary>
		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); }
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
