// Stand-in for the Unity engine: the player loop. Host.runFrames drives every MonoBehaviour (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke and end-of-frame Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>An engine component that advances once per frame, after Update and the coroutines.</summary>
	internal interface IFrameTicked
	{
		void frameTick(float deltaTime, float unscaledDeltaTime);
	}

	/// <summary>A component that is not a Behaviour but reacts when its GameObject becomes active in the hierarchy.</summary>
	internal interface IActivated
	{
		void onActivated();
	}

	/// <summary>
	/// The frame loop of the stand-in engine. A host program or a test calls <see cref="runFrames"/>; each frame advances
	/// Time (frameCount, time, deltaTime), calls Start on behaviours not yet started, FixedUpdate for each fixed step due, Update, resumes coroutines and due
	/// Invoke calls, advances engine components (Animator, ...), LateUpdate, lays out the UI, end-of-frame coroutines, and finally carries out the Destroy calls of the frame.
	/// </summary>
	public static class Host
	{
		internal sealed class InvokeEntry
		{
			public readonly string methodName;
			public float time;
			public readonly float repeatRate;

			public InvokeEntry(string methodName, float time, float repeatRate)
			{
				this.methodName = methodName;
				this.time = time;
				this.repeatRate = repeatRate;
			}
		}

		private struct DestroyEntry
		{
			public Object obj;
			public float time;
		}

		private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
		private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		private static readonly List<DestroyEntry> s_Destroy = new List<DestroyEntry>();
		private static readonly List<AsyncOperation> s_PendingOperations = new List<AsyncOperation>();
		private static readonly List<IFrameTicked> s_Ticked = new List<IFrameTicked>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		private const BindingFlags kMethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>Runs n frames of deltaTime seconds each (scaled by Time.timeScale for Time.deltaTime and Time.time).</summary>
		public static void runFrames(int n, float deltaTime)
		{
			// Each frame is given the deltaTime passed in, not the time measured between frames as
			// in Unity.
			for (int i = 0; i < n; i++)
			{
				// Unity ends the player on Application.Quit; here the loop only stops running
				// frames, and while quitRequested stays set a later call runs none.
				if (quitRequested) return;
				runFrame(deltaTime);
			}
		}

		internal static void completeNextFrame(AsyncOperation op)
		{
			s_PendingOperations.Add(op);
		}

		/// <summary>The host presses (down = true) or releases a key or mouse button (KeyCode.Mouse0..2); Input reports it from the next frame on.</summary>
		public static void setKey(KeyCode key, bool down)
		{
			Input.queueKey(key, down);
		}

		/// <summary>True once Application.Quit was called; runFrames then runs no more frames.</summary>
		public static bool quitRequested { get; internal set; }

		internal static void broadcastApplicationQuit()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Destroyed) continue;
				MethodInfo m = findMethod(b.GetType(), "OnApplicationQuit", 0);
				if (m != null) invoke(b, m, null);
			}
		}

		private static void runFrame(float deltaTime)
		{
			Time.beginFrame(deltaTime);
			Input.beginFrame();
			if (s_PendingOperations.Count > 0)
			{
				AsyncOperation[] ops = s_PendingOperations.ToArray();
				s_PendingOperations.Clear();
				foreach (AsyncOperation op in ops) op.setDone();
			}
			runPendingStarts();
			runFixedSteps();
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Started && b.isActiveAndEnabled) sendLifecycle(b, "Update");
			}
			runInvokes();
			resumeCoroutines(false);
			foreach (IFrameTicked t in s_Ticked.ToArray())
			{
				if (s_Ticked.Contains(t)) t.frameTick(Time.deltaTime, Time.unscaledDeltaTime);
			}
			runPendingStarts();
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Started && b.isActiveAndEnabled) sendLifecycle(b, "LateUpdate");
			}
			UI.LayoutRebuilder.rebuildMarked();
			resumeCoroutines(true);
			runDestroys();
		}

		/// <summary>Calls FixedUpdate once per fixed step (Time.fixedDeltaTime of game time) that this frame's time has reached, before Update, as Unity does.</summary>
		private static void runFixedSteps()
		{
			while (Time.beginFixedStep())
			{
				foreach (MonoBehaviour b in s_Behaviours.ToArray())
				{
					if (b.m_Started && b.isActiveAndEnabled) sendLifecycle(b, "FixedUpdate");
				}
				Time.endFixedStep();
			}
		}

		private static void runPendingStarts()
		{
			while (s_PendingStart.Count > 0)
			{
				MonoBehaviour[] pending = s_PendingStart.ToArray();
				s_PendingStart.Clear();
				foreach (MonoBehaviour b in pending)
				{
					if (b.m_Started || b.m_Destroyed) continue;
					if (!b.isActiveAndEnabled)
					{
						continue;
					}
					b.m_Started = true;
					object result = sendLifecycle(b, "Start");
					if (result is IEnumerator routine && b.isActiveAndEnabled) startCoroutine(b, routine);
				}
			}
		}

		/// <summary>Engine components that advance with the frames (Animator, ParticleSystem, players) while enabled.</summary>
		internal static void addTicked(IFrameTicked t)
		{
			if (!s_Ticked.Contains(t)) s_Ticked.Add(t);
		}

		internal static void removeTicked(IFrameTicked t)
		{
			s_Ticked.Remove(t);
		}

		// ---- registry ----

		internal static void registerGameObject(GameObject go)
		{
			s_GameObjects.Add(go);
		}

		internal static List<GameObject> allGameObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in s_GameObjects)
			{
				if (!go.m_Destroyed) list.Add(go);
			}
			return list;
		}

		internal static List<GameObject> rootGameObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in s_GameObjects)
			{
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) list.Add(go);
			}
			return list;
		}

		internal static int rootSiblingIndex(Transform t)
		{
			return rootGameObjects().IndexOf(t.m_GameObject);
		}

		internal static IEnumerable<Object> findObjects(Type type, bool includeInactive)
		{
			foreach (GameObject go in allGameObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go))
				{
					yield return go;
					continue;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		// ---- lifecycle ----

		internal static void onComponentAdded(Component c)
		{
			if (c is IActivated a && c.m_GameObject.activeInHierarchy) a.onActivated();
			Behaviour b = c as Behaviour;
			if ((object)b == null) return;
			if (b is MonoBehaviour mb) s_Behaviours.Add(mb);
			if (!c.m_GameObject.activeInHierarchy) return;
			awake(b);
			if (b.enabled && !b.m_Destroyed && c.m_GameObject.activeInHierarchy) enable(b);
		}

		/// <summary>Registers a behaviour made by Instantiate without running its lifecycle yet.</summary>
		internal static void registerBehaviour(Behaviour b)
		{
			if (b is MonoBehaviour mb) s_Behaviours.Add(mb);
		}

		internal static void onActiveChanged(GameObject go, bool active)
		{
			if ((object)go.m_Transform.m_Parent != null) UI.LayoutRebuilder.markParent(go.m_Transform.m_Parent);
			foreach (Component c in go.m_Components.ToArray())
			{
				if (active && c is IActivated a && !c.m_Destroyed && go.activeInHierarchy) a.onActivated();
				Behaviour b = c as Behaviour;
				if ((object)b == null || b.m_Destroyed) continue;
				if (active)
				{
					if (!go.activeInHierarchy) return;
					if (!b.m_Awoken) awake(b);
					if (b.enabled && !b.m_EnabledCalled && !b.m_Destroyed && go.activeInHierarchy) enable(b);
				}
				else
				{
					if (b.m_EnabledCalled) disable(b);
					if (b is MonoBehaviour mb) stopAllCoroutines(mb);
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed) onActiveChanged(child.m_GameObject, active);
			}
		}

		internal static void onEnabledChanged(Behaviour b)
		{
			if (b.m_Destroyed || (object)b.m_GameObject == null || !b.m_GameObject.activeInHierarchy) return;
			if (b.enabled)
			{
				if (!b.m_Awoken) awake(b);
				if (!b.m_EnabledCalled && b.enabled) enable(b);
			}
			else if (b.m_EnabledCalled)
			{
				disable(b);
			}
		}

		private static void awake(Behaviour b)
		{
			b.m_Awoken = true;
			sendLifecycle(b, "Awake");
		}

		private static void enable(Behaviour b)
		{
			b.m_EnabledCalled = true;
			sendLifecycle(b, "OnEnable");
			if (b is MonoBehaviour mb && !mb.m_Started) s_PendingStart.Add(mb);
		}

		private static void disable(Behaviour b)
		{
			b.m_EnabledCalled = false;
			sendLifecycle(b, "OnDisable");
		}

		internal static void awakeScriptable(ScriptableObject so)
		{
			foreach (string message in new string[] { "Awake", "OnEnable" })
			{
				MethodInfo m = findMethod(so.GetType(), message, 0);
				if (m != null) invoke(so, m, null);
			}
		}

		internal static void onRectChanged(RectTransform rt)
		{
			if ((object)rt.m_GameObject == null || !rt.m_GameObject.activeInHierarchy) return;
			foreach (Component c in rt.m_GameObject.m_Components.ToArray())
			{
				if (c is Behaviour b && b.m_Awoken && !b.m_Destroyed) sendLifecycle(b, "OnRectTransformDimensionsChange");
			}
		}

		// ---- messages ----

		private static MethodInfo findMethod(Type type, string name, int argCount)
		{
			Dictionary<string, MethodInfo> cache;
			if (!s_Methods.TryGetValue(type, out cache))
			{
				cache = new Dictionary<string, MethodInfo>();
				s_Methods[type] = cache;
			}
			string key = name + "/" + argCount;
			MethodInfo found;
			if (cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(kMethodFlags))
				{
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
				if (found != null) break;
			}
			cache[key] = found;
			return found;
		}

		private static object invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		/// <summary>Calls a Unity message (Awake, Update, ...) the behaviour declares; exceptions are logged as Unity does.</summary>
		private static object sendLifecycle(Behaviour b, string name)
		{
			MethodInfo m = findMethod(b.GetType(), name, 0);
			if (m == null) return null;
			return invoke(b, m, null);
		}

		internal static object callMethod(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo m = value != null ? findMethod(mb.GetType(), methodName, 1) : null;
			if (m != null) return invoke(mb, m, new object[] { value });
			m = findMethod(mb.GetType(), methodName, 0);
			if (m != null) return invoke(mb, m, null);
			Debug.LogError("Trying to call method " + mb.GetType().Name + "." + methodName + " but it does not exist.");
			return null;
		}

		private static void runInvokes()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Invokes.Count == 0 || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) continue;
				foreach (InvokeEntry e in mb.m_Invokes.ToArray())
				{
					if (e.time > Time.time || !mb.m_Invokes.Contains(e)) continue;
					if (e.repeatRate > 0f) e.time += e.repeatRate;
					else mb.m_Invokes.Remove(e);
					callMethod(mb, e.methodName, null);
					if (mb.m_Destroyed) break;
				}
			}
		}

		// ---- coroutines ----

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			owner.m_Coroutines.Add(c);
			s_Coroutines.Add(c);
			step(c);
			return c;
		}

		private static void stopAllCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in mb.m_Coroutines.ToArray()) finish(c);
		}

		private static void finish(Coroutine c)
		{
			c.m_Done = true;
			c.m_Stack.Clear();
			if ((object)c.m_Owner != null) c.m_Owner.m_Coroutines.Remove(c);
			s_Coroutines.Remove(c);
		}

		/// <summary>Runs a coroutine to its next yield; a yielded IEnumerator runs nested, other yields set what it waits for.</summary>
		private static void step(Coroutine c)
		{
			c.m_Wait = null;
			while (!c.m_Done)
			{
				if (c.m_Stack.Count == 0)
				{
					finish(c);
					foreach (Coroutine waiting in s_Coroutines.ToArray())
					{
						if (!waiting.m_Done && ReferenceEquals(waiting.m_Wait, c)) step(waiting);
					}
					return;
				}
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					finish(c);
					return;
				}
				if (c.m_Done) return;
				if (!more)
				{
					c.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is Coroutine))
				{
					c.m_Stack.Push(nested);
					continue;
				}
				c.m_Wait = y;
				c.m_YieldFrame = Time.frameCount;
				if (y is WaitForSeconds w) c.m_WaitUntil = Time.time + w.m_Seconds;
				else if (y is WaitForSecondsRealtime wr) c.m_WaitUntil = Time.unscaledTime + wr.waitTime;
				return;
			}
		}

		private static bool isReady(Coroutine c, bool endOfFrame)
		{
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is Coroutine other) return other.m_Done;
			if (w is AsyncOperation op) return op.isDone;
			if (Time.frameCount <= c.m_YieldFrame) return false;
			if (w is WaitForSeconds) return Time.time >= c.m_WaitUntil;
			if (w is WaitForSecondsRealtime) return Time.unscaledTime >= c.m_WaitUntil;
			return true;
		}

		private static void resumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				MonoBehaviour owner = c.m_Owner;
				if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
				{
					finish(c);
					continue;
				}
				if (isReady(c, endOfFrame)) step(c);
			}
		}

		// ---- destroy ----

		internal static void queueDestroy(Object obj, float t)
		{
			if (t <= 0f && obj.m_DestroyQueued) return;
			if (t <= 0f) obj.m_DestroyQueued = true;
			s_Destroy.Add(new DestroyEntry { obj = obj, time = Time.time + t });
		}

		private static void runDestroys()
		{
			if (s_Destroy.Count == 0) return;
			List<DestroyEntry> due = new List<DestroyEntry>();
			for (int i = s_Destroy.Count - 1; i >= 0; i--)
			{
				if (s_Destroy[i].time <= Time.time)
				{
					due.Insert(0, s_Destroy[i]);
					s_Destroy.RemoveAt(i);
				}
			}
			foreach (DestroyEntry e in due) destroyNow(e.obj);
		}

		internal static void destroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				destroyGameObject(go, true);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				destroyComponent(c);
				if ((object)c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
			}
			else
			{
				obj.onDestroyInternal();
			}
		}

		private static void destroyComponent(Component c)
		{
			if (c is Behaviour b)
			{
				if (b.m_EnabledCalled) disable(b);
				if (b is MonoBehaviour mb)
				{
					stopAllCoroutines(mb);
					mb.m_Invokes.Clear();
					s_Behaviours.Remove(mb);
					s_PendingStart.Remove(mb);
				}
				if (b.m_Awoken) sendLifecycle(b, "OnDestroy");
			}
			c.onDestroyInternal();
		}

		private static void destroyGameObject(GameObject go, bool detach)
		{
			if (go.m_Destroyed) return;
			if (go.activeInHierarchy) onActiveChanged(go, false);
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!c.m_Destroyed && !(c is Transform)) destroyComponent(c);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) destroyGameObject(child.m_GameObject, false);
			if (detach && (object)go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
			go.m_Transform.onDestroyInternal();
			go.onDestroyInternal();
			s_GameObjects.Remove(go);
		}
	}
}
