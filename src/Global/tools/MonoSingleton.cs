/*
 * Instance, Awake and OnDestroy share one static field per T: the getter fills it lazily, Awake
 * fills it only when empty, and OnDestroy clears it only for the registered component.
 */
using UnityEngine;

/// <summary>
/// 挂在场景物体上的单例: 优先用场景里已有的T组件(Awake时登记), 没有时新建一个挂着T的物体
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	/// <summary>
	/// 唯一实例
	/// </summary>
	public static T Instance
	{
		get
		{
			if(_instance==null)
			{
				_instance=FindObjectOfType<T>();

				if(_instance==null)
				{
					GameObject obj=new GameObject(typeof(T).Name);
					// The created object survives scene loads, so an instance built on demand
					// outlives the scene that asked for it.
					DontDestroyOnLoad(obj);
					_instance=obj.AddComponent<T>();
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// 场景里的实例醒来时登记为单例
	/// </summary>
	protected virtual void Awake()
	{
		if(_instance==null)
		{
			_instance=this as T;
		}
	}

	/// <summary>
	/// 被销毁时放掉登记, 下次取时重新找或建
	/// </summary>
	protected virtual void OnDestroy()
	{
		if(_instance==this)
		{
			_instance=null;
		}
	}
}
