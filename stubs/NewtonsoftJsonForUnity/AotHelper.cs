// Stand-in for the Unity build of Newtonsoft.Json (Newtonsoft.Json.Utilities.AotHelper): hints that keep generic types compiled for AOT (IL2CPP) builds.
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
	/// <summary>
	/// Names generic types in code so an ahead-of-time compiler keeps them. As in the library, the code that names
	/// them is built but not run; a JIT runtime compiles them on demand anyway.
	/// </summary>
	public static class AotHelper
	{
		private static bool s_alwaysFalse = DateTime.UtcNow.Year < 0;

		/// <summary>Runs the action never; its body only has to be compiled.</summary>
		public static void Ensure(Action action)
		{
			if (s_alwaysFalse)
			{
				action();
			}
		}

		/// <summary>Keeps T's default constructor.</summary>
		public static void EnsureType<T>() where T : new()
		{
			Ensure(() => { new T(); });
		}

		/// <summary>Keeps List&lt;T&gt; and its members that the serializer uses.</summary>
		public static void EnsureList<T>()
		{
			Ensure(() =>
			{
				List<T> list = new List<T>();
				new HashSet<T>();
				new Queue<T>();
				new Stack<T>();
				list.Add(default(T));
			});
		}

		/// <summary>Keeps Dictionary&lt;TKey, TValue&gt; and its members that the serializer uses.</summary>
		public static void EnsureDictionary<TKey, TValue>()
		{
			Ensure(() =>
			{
				Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
				new SortedDictionary<TKey, TValue>();
				new SortedList<TKey, TValue>();
				dictionary.Add(default(TKey), default(TValue));
			});
		}
	}
}
