/*
 * Lays out the active RectTransform children in a row centered on this object, spaced by spacing,
 * and sets this object's width to the row length. Awake registers a dirty-vertices callback on
 * each child Text. When one fires, ResizeText runs on a later callLater: it sizes every Text to
 * its preferred width, centers its alignment and lays out again. Edit-time validation and child
 * changes also defer AlignLayout through callLater.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

[ExecuteInEditMode]
public class CenterAlignComponent : MonoBehaviour
{

	/// <summary>
	/// The spacing between all the children
	/// </summary>
	public float spacing;
	private Text[] _textArray;

	void Awake()
	{
		this._textArray = GetComponentsInChildren<Text>(true);
		foreach (Text text in this._textArray)
		{
			text.RegisterDirtyVerticesCallback(ResizeTextLater);
		}
	}

	void OnDestroy()
	{


		foreach (Text text in this._textArray)
		{
			text.UnregisterDirtyVerticesCallback(ResizeTextLater);
		}


	}

	private void OnValidate()
	{
		ShineEngine.TimeDriver.instance.callLater(AlignLayout);
	}
	private void OnTransformChildrenChanged()
	{
		ShineEngine.TimeDriver.instance.callLater(AlignLayout);
	}

	void ResizeTextLater()
	{
		ShineEngine.TimeDriver.instance.callLater(ResizeText);
	}
	public void ResizeText()
	{
		// The Unity null check makes deferred calls do nothing once the component is destroyed.
		if (this == null)
		{
			return;
		}
		// Reread so that texts added since Awake are resized too. Only the texts found in Awake
		// have callbacks.
		this._textArray = GetComponentsInChildren<Text>(true);
		foreach (Text text in this._textArray)
		{

			RectTransform rt = text.transform as RectTransform;
			if (null != rt)
			{
				rt.sizeDelta = new Vector2(text.preferredWidth, rt.sizeDelta.y);
			}
			text.alignment = TextAnchor.MiddleCenter;
		}
		AlignLayout();
	}

	public void AlignLayout()
	{

		if (this == null)
		{
			return;
		}

		float totalLength = 0;

		SList<RectTransform> lengthArr = new SList<RectTransform>(); ;
		for (int i = 0, count = transform.childCount; i < count; i++)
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
			if (item == null)
			{
				continue;
			}
			totalLength += GetComponentLength(item);
			lengthArr.add(item);
		}

		if (lengthArr.Count <= 0)
		{
			return;
		}
		// Example: widths 100 and 50 with spacing 10 give a total of 160. posX starts at -80, so
		// the centers land at -30 and 55.
		totalLength += (lengthArr.Count - 1) * spacing;
		float posX = -totalLength / 2;
		foreach (var item in lengthArr)
		{
			// The pivot is forced to the center so that localPosition marks the middle of each
			// child.
			item.pivot = new Vector2(0.5f, 0.5f);
			Vector3 pos = item.localPosition;
			float length = GetComponentLength(item);
			item.localPosition = new Vector3(posX + length / 2, pos.y);
			posX += length + spacing;
		}
		RectTransform rt = this.transform as RectTransform;
		if (null != rt)
		{
			// The container's width matches the row, including spacing, and excludes inactive
			// children.
			rt.sizeDelta = new Vector2(totalLength, rt.sizeDelta.y);
		}

	}

	private static float GetComponentLength(RectTransform child)
	{
		return child.sizeDelta.x * child.localScale.x;
	}

	private static float GetTextChild(Text text)
	{
		return text.preferredWidth * text.transform.localScale.x;
	}
}
