/*
 * Maps integer keys to values by ranges: each entry starts a section at its start value, and
 * lookup binary-searches the sorted starts for the last one not above the key.
 */
namespace ShineEngine
{
	/// <summary>
	/// 分段工具(每段以起点为键,取键所在段:起点不大于键的最大一段)
	/// </summary>
	public class SectionTool<T>
	{
		/// <summary>
		/// 段起点(从小到大)
		/// </summary>
		private IntList _starts=new IntList();
		/// <summary>
		/// 段值(与起点同序)
		/// </summary>
		private SList<T> _values=new SList<T>();

		/// <summary>
		/// 放入一段(起点相同则覆盖)
		/// </summary>
		public void put(int start,T value)
		{
			int index=findIndex(start);

			if(index>=0 && _starts.get(index)==start)
			{
				_values.set(index,value);
				return;
			}

			// Inserting after the found index keeps starts sorted; starts [0,10,20] with put(5)
			// inserts at 1.
			_starts.insert(index+1,start);
			_values.insert(index+1,value);
		}

		/// <summary>
		/// 取键所在段的值(键小于所有起点时为默认值)
		/// </summary>
		public T get(int key)
		{
			int index=findIndex(key);

			if(index<0)
				return default(T);

			return _values.get(index);
		}

		/// <summary>
		/// 起点不大于键的最后一段序号(没有为-1)
		/// </summary>
		private int findIndex(int key)
		{
			int low=0;
			int high=_starts.size()-1;
			int re=-1;

			while(low<=high)
			{
				int mid=(low+high)>>1;

				// Example: starts [0,10,20] and key 15 end with re=1; key -5 keeps -1.
				if(_starts.get(mid)<=key)
				{
					re=mid;
					low=mid+1;
				}
				else
				{
					high=mid-1;
				}
			}

			return re;
		}
	}
}
