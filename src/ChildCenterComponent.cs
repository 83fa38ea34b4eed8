/*
 * Shifts the active RectTransform children sideways as one group, keeping their own spacing, so
 * that the span from the first child's x to the last child's right edge is centered on x 0. It
 * runs on enable and whenever a Text found in Awake dirties its vertices. Text children are
 * measured by preferred width times scale.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ChildCenterComponent : MonoBehaviour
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
				// Only child index 0 and index count-1 set the measure. If either is inactive or
				// not a RectTransform, firstPosX or totalLength stays 0.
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
		// Example: first at x 10, last at x 110 and 40 wide give a total of 140 and a shift of
		// -80. The first moves to -70 and the last to 30, so the span runs from -70 to 70.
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
				// Positions move relative to where they are now. A repeat call with nothing
				// changed finds a shift of 0.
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
		// Non-text children count their width times horizontal scale.
		return child.sizeDelta.x * child.localScale.x;
	}

	private float GetTextChild(Text text)
	{
		return text.preferredWidth * text.transform.localScale.x;
	}
}
