// Stand-in for the Unity engine: UnityEngine.UI Mask, RectMask2D, CanvasScaler and Dropdown, keeping their settings and state.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Mask : UIBehaviour
	{
	}

	public class RectMask2D : UIBehaviour
	{
		[SerializeField] private Vector4 m_Padding;

		/// <summary>Insets of the clip rect: left, bottom, right, top.</summary>
		public Vector4 padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}
	}

	/// <summary>Scales a root canvas for the screen: Scale With Screen Size blends the width and height ratios in log space, as Unity does.</summary>
	[RequireComponent(typeof(Canvas))]
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode
		{
			ConstantPixelSize = 0,
			ScaleWithScreenSize = 1,
			ConstantPhysicalSize = 2
		}

		public enum ScreenMatchMode
		{
			MatchWidthOrHeight = 0,
			Expand = 1,
			Shrink = 2
		}

		[SerializeField] private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
		[SerializeField] private float m_ScaleFactor = 1f;
		[SerializeField] private Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
		[SerializeField] private ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
		[SerializeField] private float m_MatchWidthOrHeight;

		public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; apply(); } }
		public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; apply(); } }

		private void apply()
		{
			Canvas canvas = findComponent<Canvas>();
			if (canvas == null) return;
			float scale = m_ScaleFactor;
			if (m_UiScaleMode == ScaleMode.ScaleWithScreenSize && m_ReferenceResolution.x > 0f && m_ReferenceResolution.y > 0f)
			{
				float w = Screen.width / m_ReferenceResolution.x;
				float h = Screen.height / m_ReferenceResolution.y;
				switch (m_ScreenMatchMode)
				{
					case ScreenMatchMode.Expand:
						scale = Mathf.Min(w, h);
						break;
					case ScreenMatchMode.Shrink:
						scale = Mathf.Max(w, h);
						break;
					default:
						float logWidth = Mathf.Log(w, 2f);
						float logHeight = Mathf.Log(h, 2f);
						scale = Mathf.Pow(2f, Mathf.Lerp(logWidth, logHeight, m_MatchWidthOrHeight));
						break;
				}
			}
			canvas.scaleFactor = scale;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			apply();
		}
	}

	/// <summary>A list of options and the chosen index; the caption shows the chosen option and onValueChanged fires on a change.</summary>
	public class Dropdown : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField] private string m_Text;
			[SerializeField] private Sprite m_Image;

			public OptionData()
			{
			}

			public OptionData(string text)
			{
				m_Text = text;
			}

			public string text { get { return m_Text; } set { m_Text = value; } }
			public Sprite image { get { return m_Image; } set { m_Image = value; } }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int>
		{
		}

		[SerializeField] private Text m_ItemText;
		[SerializeField] private Text m_CaptionText;
		[SerializeField] private Image m_CaptionImage;
		[SerializeField] private int m_Value;
		[SerializeField] private List<OptionData> m_Options = new List<OptionData>();
		[SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

		public Text captionText
		{
			//a placeholder dropdown has its caption where Unity's default dropdown puts it, made when asked
			get { if (m_CaptionText == null && gameObject.m_Placeholder) m_CaptionText = transform.findPath("Label", true).GetComponent<Text>(); return m_CaptionText; }
			set { m_CaptionText = value; RefreshShownValue(); }
		}

		/// <summary>The text of the item template the open list copies per option.</summary>
		public Text itemText { get { return m_ItemText; } set { m_ItemText = value; } }

		public List<OptionData> options
		{
			get { return m_Options; }
			set { m_Options = value; RefreshShownValue(); }
		}

		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		/// <summary>Opened by a click; the host picks an option by setting value.</summary>
		public bool isExpanded { get; private set; }

		public int value
		{
			get { return m_Value; }
			set { Set(value, true); }
		}

		private void Set(int input, bool sendCallback)
		{
			if (Application.isPlaying && (input == m_Value || options.Count == 0)) return;
			m_Value = Mathf.Clamp(input, 0, options.Count - 1);
			RefreshShownValue();
			if (sendCallback) m_OnValueChanged.Invoke(m_Value);
		}

		public void RefreshShownValue()
		{
			OptionData data = m_Options.Count > 0 && m_Value >= 0 && m_Value < m_Options.Count ? m_Options[m_Value] : new OptionData();
			if (m_CaptionText != null) m_CaptionText.text = data.text ?? "";
			if (m_CaptionImage != null)
			{
				m_CaptionImage.sprite = data.image;
				m_CaptionImage.enabled = data.image != null;
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsActive() || !IsInteractable()) return;
			isExpanded = !isExpanded;
		}

		/// <summary>Closes the open list.</summary>
		public void Hide()
		{
			isExpanded = false;
		}
	}
}
