// Stand-in for the Unity engine: UnityEngine.Transform, parent/children, sibling order, Find by path, local and world position/rotation/scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal List<Transform> m_Children = new List<Transform>();

		[SerializeField] internal Vector3 m_LocalPosition = Vector3.zero;
		[SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] internal Vector3 m_LocalScale = Vector3.one;

		protected Transform()
		{
		}

		public bool hasChanged { get; set; }

		internal virtual Vector3 getLocalPosition() { return m_LocalPosition; }
		internal virtual void setLocalPosition(Vector3 value) { m_LocalPosition = value; }

		public Vector3 localPosition
		{
			get { return getLocalPosition(); }
			set { setLocalPosition(value); hasChanged = true; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = Quaternion.Normalize(value); hasChanged = true; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; hasChanged = true; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, m_LocalRotation, m_LocalScale);
				return (object)m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return (object)m_Parent == null ? localPosition : m_Parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
			set { localPosition = (object)m_Parent == null ? value : m_Parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
		{
			this.position = position;
			this.rotation = rotation;
		}

		public Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformVector(Vector3 vector) { return worldToLocalMatrix.MultiplyVector(vector); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			if (relativeTo == Space.Self) localRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }

		/// <summary>Moves under a new parent; with worldPositionStays the world position, rotation and scale are kept.</summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if ((object)parent != null && parent.m_Destroyed) parent = null;
			if (ReferenceEquals(parent, m_Parent)) return;
			for (Transform t = parent; (object)t != null; t = t.m_Parent)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot set the parent of a Transform to one of its children.");
					return;
				}
			}
			bool wasActive = m_GameObject.activeInHierarchy;
			Transform oldParent = m_Parent;
			Vector3 worldPos = Vector3.zero;
			Quaternion worldRot = Quaternion.identity;
			Vector3 worldScale = Vector3.one;
			if (worldPositionStays)
			{
				worldPos = position;
				worldRot = rotation;
				worldScale = lossyScale;
			}
			setParentInternal(parent);
			if (worldPositionStays)
			{
				rotation = worldRot;
				position = worldPos;
				if ((object)m_Parent == null) localScale = worldScale;
				else
				{
					Vector3 ps = m_Parent.lossyScale;
					localScale = new Vector3(ps.x != 0f ? worldScale.x / ps.x : 0f, ps.y != 0f ? worldScale.y / ps.y : 0f, ps.z != 0f ? worldScale.z / ps.z : 0f);
				}
			}
			hasChanged = true;
			bool isActive = m_GameObject.activeInHierarchy;
			if (wasActive != isActive) Host.onActiveChanged(m_GameObject, isActive);
			if ((object)oldParent != null) UI.LayoutRebuilder.markParent(oldParent);
			if ((object)m_Parent != null) UI.LayoutRebuilder.markParent(m_Parent);
		}

		internal void setParentInternal(Transform parent)
		{
			if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if ((object)parent != null) parent.m_Children.Add(this);
		}

		public Transform GetChild(int index)
		{
			//a placeholder hands out the children asked for: blank ones up to the index
			while (m_GameObject.m_Placeholder && index >= m_Children.Count) findPath("child" + m_Children.Count, true);
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		public int GetSiblingIndex()
		{
			if ((object)m_Parent == null) return Host.rootSiblingIndex(this);
			return m_Parent.m_Children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// A root Transform is left where it is in this stub, unlike Unity, which reorders root
			// objects within their scene.
			if ((object)m_Parent == null) return;
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			if (index < 0) index = 0;
			if (index > list.Count) index = list.Count;
			list.Insert(index, this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public void SetAsLastSibling()
		{
			// On a root Transform this does nothing in this stub, while Unity moves the object to
			// the end of its scene's root list.
			if ((object)m_Parent == null) return;
			SetSiblingIndex(m_Parent.m_Children.Count - 1);
		}

		/// <summary>Finds a child by name or by a path of names ("a/b/c"); null when none. A placeholder hierarchy makes the path.</summary>
		public Transform Find(string n)
		{
			if (n == null) return null;
			return findPath(n, m_GameObject.m_Placeholder);
		}

		internal Transform findPath(string path, bool create)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				if (part == "..") next = current.m_Parent;
				else
				{
					foreach (Transform child in current.m_Children)
					{
						if (child.name == part)
						{
							next = child;
							break;
						}
					}
				}
				if ((object)next == null)
				{
					if (!create || part == "..") return null;
					GameObject go = new GameObject(part, current is RectTransform, true);
					go.m_Transform.setParentInternal(current);
					next = go.m_Transform;
				}
				current = next;
			}
			return current;
		}

		public IEnumerator GetEnumerator()
		{
			// The foreach runs over a copy of the children taken here, so reparenting or
			// reordering during the loop does not change what it visits; Unity's enumerator reads
			// childCount and GetChild live at each step.
			return new List<Transform>(m_Children).GetEnumerator();
		}

		/// <summary>Swaps this Transform for a RectTransform in place (AddComponent&lt;RectTransform&gt;).</summary>
		internal void replaceWithRectTransform()
		{
			RectTransform rt = (RectTransform)Activator.CreateInstance(typeof(RectTransform), true);
			rt.m_GameObject = m_GameObject;
			rt.m_LocalRotation = m_LocalRotation;
			rt.m_LocalScale = m_LocalScale;
			rt.m_Parent = m_Parent;
			rt.m_Children = m_Children;
			if ((object)m_Parent != null)
			{
				int i = m_Parent.m_Children.IndexOf(this);
				m_Parent.m_Children[i] = rt;
			}
			foreach (Transform child in m_Children) child.m_Parent = rt;
			m_Children = new List<Transform>();
			m_Parent = null;
			rt.localPosition = m_LocalPosition;
			int index = m_GameObject.m_Components.IndexOf(this);
			m_GameObject.m_Components[index] = rt;
			m_GameObject.m_Transform = rt;
			m_Destroyed = true;
		}
	}

	public class UnityException : Exception
	{
		public UnityException() : base("A Unity error has occurred.")
		{
		}

		public UnityException(string message) : base(message)
		{
		}
	}
}
