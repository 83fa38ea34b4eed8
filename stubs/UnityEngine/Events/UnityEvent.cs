// Stand-in for the Unity engine: UnityEngine.Events (UnityAction delegates and UnityEvent, invokable lists of listeners).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>Keeps the runtime listeners in the order they were added; Invoke calls each once.</summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] private readonly List<Delegate> m_Listeners = new List<Delegate>();

		protected void addListener(Delegate call)
		{
			if (call != null) m_Listeners.Add(call);
		}

		protected void removeListener(Delegate call)
		{
			// Only the last matching listener is removed in this stub, unlike Unity, which removes
			// every runtime listener with the same target and method.
			int i = m_Listeners.FindLastIndex(d => d.Equals(call));
			if (i >= 0) m_Listeners.RemoveAt(i);
		}

		protected Delegate[] listeners()
		{
			return m_Listeners.ToArray();
		}

		public void RemoveAllListeners()
		{
			m_Listeners.Clear();
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { addListener(call); }
		public void RemoveListener(UnityAction call) { removeListener(call); }

		public void Invoke()
		{
			foreach (Delegate d in listeners()) ((UnityAction)d)();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { addListener(call); }
		public void RemoveListener(UnityAction<T0> call) { removeListener(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in listeners()) ((UnityAction<T0>)d)(arg0);
		}
	}
}
