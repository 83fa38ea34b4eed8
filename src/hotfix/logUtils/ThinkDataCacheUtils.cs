/*
 * Lets event logging fetch property values by key through deferred functions, with optional
 * caching. The static GetProperty overloads wrap int, bool, long, float or argument-taking
 * functions into a Property whose value comes out as a boxed object. Properties placed in
 * KeyPropertyMap are read through GetCacheValue. A read either reuses a value recorded earlier for
 * an IsRecord property, or calls the function, records the result if asked, and derives an
 * optional sub-value from it. Exceptions thrown by the functions during a fresh read are logged
 * rather than passed to the caller.
 */
using System;
using ShineEngine;

namespace src.hotfix.logUtils {
	public class ThinkDataCacheUtils : Singleton<ThinkDataCacheUtils> {
		/// <summary>
		/// Describes one value source. If both Func and Func2 are set, Func wins; if neither is
		/// set, a read yields null.
		/// </summary>
		public class Property {
			/// <summary>
			/// 属性key
			/// </summary>
			public string Key;
			/// <summary>
			/// 主属性函数
			/// </summary>
			public Func<object> Func;
			/// <summary>
			/// 带参数的主属性函数
			/// </summary>
			public Func<int, object> Func2;
			/// <summary>
			/// 传入参数
			/// </summary>
			public int Arg;
			/// <summary>
			/// 是否记录值（在同一次打点里面可能会需要多个地方使用，用户感限制或者性能考虑可以设置为true，记录值）
			/// </summary>
			public bool IsRecord;

			/// <summary>
			/// 子属性key
			/// </summary>
			public string SubKey;

			/// <summary>
			/// 子属性函数
			/// </summary>
			public Func<long, object> SubFunc;
		}

		/// <summary> key属性映射表 </summary>
		public readonly SMap<string, Property> KeyPropertyMap = new SMap<string, Property>();
		/// <summary> 值缓存表 </summary>
		private readonly SMap<string, object> _keyValueMap = new SMap<string, object>();

		#region GetProperty 如果需要添加新的函数，参考GetProperty(string key, Func<int, long> func, int arg, bool isRecord = false)添加

		/// <summary>
		/// Every other zero-argument overload feeds into this one by boxing its result, so all such
		/// properties share the Func&lt;object&gt; shape.
		/// </summary>
		public static Property GetProperty(string key, Func<object> func, bool isRecord = false) {
			return new Property { Key = key, Func = func, IsRecord = isRecord };
		}

		public static Property GetProperty(string key, Func<int> func, bool isRecord = false) {
			return GetProperty(key, () => (object)func(), isRecord);
		}

		public static Property GetProperty(string key, Func<bool> func, bool isRecord = false) {
			return GetProperty(key, () => (object)func(), isRecord);
		}

		public static Property GetProperty(string key, Func<long> func, bool isRecord = false) {
			return GetProperty(key, () => (object)func(), isRecord);
		}

		public static Property GetProperty(string key, Func<float> func, bool isRecord = false) {
			return GetProperty(key, () => (object)func(), isRecord);
		}

		/// <summary>
		/// Arg is stored when the property is built and passed to Func2 on every read.
		/// </summary>
		public static Property GetProperty(string key, Func<int, object> func, int arg, bool isRecord = false) {
			return new Property { Key = key, Func2 = func, Arg = arg, IsRecord = isRecord };
		}

		public static Property GetProperty(string key, Func<int, int> func, int arg, bool isRecord = false) {
			return GetProperty(key, a => (object)func(a), arg, isRecord);
		}

		public static Property GetProperty(string key, Func<int, long> func, int arg, bool isRecord = false) {
			return GetProperty(key, a => (object)func(a), arg, isRecord);
		}

		public static Property GetProperty(string key, Func<int, float> func, int arg, bool isRecord = false) {
			return GetProperty(key, a => (object)func(a), arg, isRecord);
		}

		/// <summary>
		/// The only overload that sets SubKey. The main function returns a long, which the (long)
		/// cast in GetSubCacheValue requires, and the float from subFunc becomes the sub-value.
		/// </summary>
		public static Property GetProperty(string key, Func<long> func, string subKey, Func<long,float> subFunc, bool isRecord = false) {
			return new Property { Key = key, Func = () => func(), IsRecord = isRecord,SubKey = subKey, SubFunc = a =>subFunc(a)};
		}
		#endregion

		/// <summary>
		/// 尝试获取指定属性缓存值（这个会自动记录，后面调用会直接取值，不会重复调用方法，），仅供GThinkDataCount内部使用，外部可以调用GThinkDataCount.UpdateProperty方法更新属性的缓存值
		/// </summary> 
		public object GetCacheValue(string key) {
			// Reads with caching allowed and discards the sub-key and sub-value.
			return GetCacheValue(key, true, out _, out _);
		}

		/// <summary>
		/// 尝试获取指定属性缓存值（这个会自动记录，后面调用会直接取值，不会重复调用方法，），仅供GThinkDataCount内部使用，外部可以调用GThinkDataCount.UpdateProperty方法更新属性的缓存值
		/// </summary>
		/// <param name="key">属性key</param>
		/// <param name="isUseCache">是否使用直接缓存的值</param>
		/// <param name="subKey">返回的子属性key</param>
		/// <param name="subValue">返回的子属性值</param>
		/// <returns>返回属性缓存值，获取失败返回null</returns>
		public object GetCacheValue(string key, bool isUseCache, out string subKey, out object subValue) {
			subKey = null;
			subValue = null;
			// A key not in KeyPropertyMap yields null, with both outputs left null.
			if (!KeyPropertyMap.contains(key)) {
				return null;
			}
			return GetCacheValue(KeyPropertyMap[key], isUseCache, out subKey, out subValue);
		}

		public object GetCacheValue(Property property, bool isUseCache, out string subKey, out object subValue) {
			subKey = null;
			subValue = null;
			object rValue = null;
			// A recorded value is reused only when the property sets IsRecord and the caller
			// passes isUseCache. Passing false forces a fresh call that overwrites the stored
			// entry.
			if (property.IsRecord && isUseCache && _keyValueMap.contains(property.Key)) {
				rValue = _keyValueMap[property.Key];
				subValue = GetSubCacheValue(property, rValue, out subKey);
				return rValue;
			}

			try {
				if (property.Func != null) {
					rValue = property.Func();
				} else if (property.Func2 != null) {
					rValue = property.Func2(property.Arg);
				}
				// A null result is neither recorded nor given a sub-value, so the next read calls
				// the function again.
				if (rValue == null) {
					return null;
				}

				if (property.IsRecord) {
					_keyValueMap.put(property.Key, rValue);
				}
				subValue = GetSubCacheValue(property, rValue, out subKey);
			} catch (Exception e) {
				// The exception is logged and swallowed. If the main function threw, null is
				// returned; if only SubFunc threw, the main value is already recorded and is
				// returned with a null sub-value.
				Ctrl.errorLog($"数数打点错误 key:{property.Key} {e}");
			}
			return rValue;
		}

		private object GetSubCacheValue(Property property, object mainValue, out string subKey) {
			subKey = property.SubKey;
			// With no SubKey there is no sub-value. With a SubKey but no SubFunc, the key is still
			// returned, paired with null.
			if (subKey == null) {
				return null;
			}
			object subValue = null;
			if (property.SubFunc != null) {
				// mainValue must be a boxed long for this unboxing cast to succeed.
				subValue = property.SubFunc((long) mainValue);
			}
			return subValue;
		}
	}
}
