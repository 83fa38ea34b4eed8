/*
 * Holds released objects in one list per data ID. back ignores IDs of 0 or less, which includes
 * the default -1.
 */
namespace ShineEngine
{
	/// <summary>
	/// 数据池(按数据ID缓存回收的数据对象)
	/// </summary>
	public class DataPool
	{
		/// <summary>
		/// 每种数据最多缓存的个数
		/// </summary>
		private int _maxEach;

		/// <summary>
		/// 数据ID->回收的对象
		/// </summary>
		private IntObjectMap<SList<BaseData>> _dic=new IntObjectMap<SList<BaseData>>();

		public DataPool():this(64)
		{

		}

		public DataPool(int maxEach)
		{
			_maxEach=maxEach;
		}

		/// <summary>
		/// 放回池中(字段已清空,由BaseData.release调用)
		/// </summary>
		public void back(BaseData data)
		{
			int dataID=data.getDataID();

			if(dataID<=0)
				return;

			SList<BaseData> list=_dic.get(dataID);

			if(list==null)
			{
				_dic.put(dataID,list=new SList<BaseData>());
			}

			// Once a list holds _maxEach objects, extra ones are dropped and not kept.
			if(list.size()>=_maxEach)
				return;

			list.add(data);
		}
	}
}
