// Stand-in for the Unity engine: UnityEngine.Component, Behaviour and MonoBehaviour (coroutines, Invoke) attached to a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }

		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.m_Transform; } }

		internal override string getNameInternal() { return (object)m_GameObject == null ? "" : m_GameObject.name; }
		internal override void setNameInternal(string value) { if ((object)m_GameObject != null) m_GameObject.name = value; }

		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

		internal T findComponent<T>() where T : class { return m_GameObject.findComponent<T>(); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool m_Enabled = true;

		/// <summary>Enabling a behaviour on an active GameObject calls OnEnable; disabling calls OnDisable.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Host.onEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && !m_Destroyed && (object)m_GameObject != null && m_GameObject.activeInHierarchy; }
		}

		[NonSerialized] internal bool m_Awoken;
		[NonSerialized] internal bool m_Started;
		[NonSerialized] internal bool m_EnabledCalled;
	}

	/// <summary>
	/// Unlike Unity's MonoBehaviour, this stub has no StopCoroutine, StopAllCoroutines, IsInvoking
	/// or parameterless CancelInvoke; only the named CancelInvoke removes pending calls.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		[NonSerialized] internal readonly List<Host.InvokeEntry> m_Invokes = new List<Host.InvokeEntry>();

		/// <summary>Starts a coroutine; it runs at once to its first yield, then on the frames the host runs.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!isActiveAndEnabled)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Host.startCoroutine(this, routine);
		}

		/// <summary>Calls the named method after time seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			m_Invokes.Add(new Host.InvokeEntry(methodName, Time.time + time, -1f));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			m_Invokes.Add(new Host.InvokeEntry(methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			m_Invokes.RemoveAll(e => e.methodName == methodName);
		}
	}
}
