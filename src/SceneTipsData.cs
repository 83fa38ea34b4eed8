/*
 * Positions a UI tip over a world object each tick: the anchor's world position plus
 * worldOffsetPosition is projected to the screen by the main camera, then mapped into the parent
 * RectTransform through the UI camera. The transform must be assigned first, because that
 * assignment fetches the parent rect and runs Init and Awake. Subclasses hook Init, Awake, Clear
 * and Tick. Visibility keeps a wanted flag apart from temporary hiding.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 气泡头顶数据
/// </summary>
public class SceneTipsData
{
	public GameObject anchorObject;
	protected RectTransform parent;

	private Transform m_transform;

	public bool Visible => visible;

	public Transform transform
	{
		get
		{
			return m_transform;
		}
		set
		{
			m_transform = value;
			// Setting the transform runs Init, which reads its parent's RectTransform, so the
			// assigned transform needs a parent.
			Init();
		}
	}

	protected Vector3 worldOffsetPosition = Vector3.zero;

	/// <summary>
	/// Remembered visibility set by SetActive; ChangeActive(true) restores this value rather than
	/// forcing the object on.
	/// </summary>
	protected bool visible = true;

	protected virtual void Init()
	{
		parent = m_transform.parent.GetComponent<RectTransform>();
		Awake();
	}

	public virtual void Awake()
	{
	}

	public virtual void Clear()
	{
	}

	/// <summary>
	/// Clear runs before the GameObject is destroyed so subclasses can release state while it still
	/// exists; afterwards transform is null and TickPosition does nothing.
	/// </summary>
	public virtual void Destory()
	{
		Clear();
		if (m_transform != null)
		{
			UnityEngine.Object.DestroyImmediate(m_transform.gameObject);
		}
		m_transform = null;
	}

	public virtual bool Tick()
	{
		TickPosition();
		return false;
	}

	protected void TickPosition()
	{
		// Skips the update until transform, main camera, anchor and parent rect are all present,
		// so a tip without an anchor keeps its last position.
		if (transform == null || Singleton<CameraMoveControl>.Instance.mainCamera == null || anchorObject == null || parent == null)
		{
			return;
		}
		Vector3 position = anchorObject.transform.position + worldOffsetPosition;
		Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, position);
		Vector2 localPoint;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, screenPoint, UIControl.getUICameraComponent(), out localPoint);
		transform.localPosition = localPoint;
	}

	public void SetActive(bool f)
	{
		visible = f;
		if (transform != null)
		{
			transform.gameObject.SetActive(f);
		}
	}

	public void ChangeActive(bool f)
	{
		if (transform != null)
		{
			if (f)
			{
				transform.gameObject.SetActive(visible);
			}
			else
			{
				transform.gameObject.SetActive(false);
			}
		}
	}

	protected static T LoadUiObject<T>(Transform parent, string name) where T : UIObject, new()
	{
		// Returns null when the parent or the named child is missing; otherwise a new T wraps the
		// child's GameObject.
		if (parent == null)
		{
			return null;
		}
		Transform transform = parent.Find(name);
		if (transform == null)
		{
			return null;
		}
		T val = new T();
		val.init(transform.gameObject);
		return val;
	}

	protected static T LoadUiObject<T>(UIObject parent, string name) where T : UIObject, new()
	{
		if (parent == null || parent.transform == null)
		{
			return null;
		}
		Transform transform = parent.transform.Find(name);
		if (transform == null)
		{
			return null;
		}
		T val = new T();
		val.init(transform.gameObject);
		return val;
	}
}
