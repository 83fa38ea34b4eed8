/*
 * MonoBehaviour that forwards Unity's Update, FixedUpdate and LateUpdate to TimeDriver.instance,
 * but only from the first instance to wake while current is unset.
 */
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 引擎驱动组件(每帧驱动TimeDriver,同一时刻只有一个生效)
	/// </summary>
	public class ShineBehavious:MonoBehaviour
	{
		/// <summary>
		/// 当前生效的驱动组件
		/// </summary>
		public static ShineBehavious current;

		void Awake()
		{
			if(current==null)
			{
				current=this;
			}
		}

		void Update()
		{
			if(current!=this)
				return;

			TimeDriver.instance.onUpdate(Time.deltaTime);
		}

		void FixedUpdate()
		{
			if(current!=this)
				return;

			TimeDriver.instance.onFixedUpdate();
		}

		void LateUpdate()
		{
			if(current!=this)
				return;

			TimeDriver.instance.onLateUpdate();
		}

		void OnDestroy()
		{
			if(current==this)
			{
				// Clearing lets a later-awakened instance take over; instances already awake do
				// not.
				current=null;
			}
		}
	}
}
