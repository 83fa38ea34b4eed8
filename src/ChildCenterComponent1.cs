/*
 * Shifts the active RectTransform children sideways as one group, keeping their spacing, so that
 * the span from the first child's x to the last child's right edge is centered on x 0. It runs on
 * enable and whenever a Text found in Awake dirties its vertices. Text width is preferred width
 * times scale, capped at the box width when the text wraps.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ChildCenterComponent1 : MonoBehaviour
{
	private Text[] textArray;

	void Awake()
	{
		this.textArray = GetComponentsInChildren<Text>();

		for (int i = 0; i < textArray.Length; i++)
		{
			this.textArray[i].RegisterDirtyVerticesCallback(CalculateLayout);
		}
	}

	void OnDestroy()
	{
		for (int i = 0; i < textArray.Length; i++)
		{
			this.textArray[i].UnregisterDirtyVerticesCallback(CalculateLayout);
		}

	}

	void OnEnable()
	{
		this.CalculateLayout();
	}

	private void SetChildPivot()
	{
		int count = transform.childCount;
		for (int i = 0; i < count; i++)
		{
			Transform child = transform.GetChild(i);
			if (child == null)
			{
				continue;
			}
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			RectTransform item = child as RectTransform;
			if (item)
			{
				if (item.pivot.x != 0 || item.pivot.y != 0)
				{
					item.pivot = new Vector2(0, 0.5f);
				}
				Text t = item.GetComponent<Text>();
				if (t != null)
				{
					t.alignment = TextAnchor.MiddleLeft;

				}
			}
		}
	}

	/// <summary>
	/// Calculate and set child positions
	/// </summary>
	private void CalculateLayout()
	{
		float totalLength = 0;
		int count = transform.childCount;
		float firstPosX = 0;
		for (int i = 0; i < count; i++)
		{
			Transform child = transform.GetChild(i);
			if (child == null)
			{
				continue;
			}
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			RectTransform item = child as RectTransform;
			if (item)
			{
				// Only child index 0 and index count-1 set the measure. An inactive or
				// non-RectTransform first or last child leaves firstPosX or totalLength at 0.
				if (i == 0)
				{
					firstPosX = item.anchoredPosition.x;
				}
				if (i == count - 1)
				{
					totalLength = item.anchoredPosition.x - firstPosX + GetComponentLength(item);
				}
			}
		}
		// Example: first at x 10, last at x 110 and measured 40 give a total of 140 and a shift of
		// -80. The span ends up running from -70 to 70.
		float difference = -totalLength / 2 - firstPosX;

		for (int i = 0; i < count; i++)
		{
			Transform child = transform.GetChild(i);
			if (child == null)
			{
				continue;
			}
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			RectTransform item = child as RectTransform;
			if (item)
			{
				// Positions move relative to where they are now, so a repeat call with nothing
				// changed shifts by 0.
				item.anchoredPosition += Vector2.right * difference;
			}
		}

	}

	private float GetComponentLength(RectTransform child)
	{
		Text t = child.GetComponent<Text>();
		if (t != null)
		{
			return GetTextChild(t);
		}
		return child.sizeDelta.x * child.localScale.x;
	}

	private float GetTextChild(Text text)
	{
		float length = text.preferredWidth * text.transform.localScale.x;
		float width = text.rectTransform.sizeDelta.x * text.transform.localScale.x;
		// A wrapping text longer than its box is measured by the box: preferred 300 in a 200-wide
		// box at scale 1 counts as 200. Overflowing text always counts its full preferred width.
		if (text.horizontalOverflow == HorizontalWrapMode.Wrap && length > width)
		{
			return width;
		}
		return length;
	}
}
