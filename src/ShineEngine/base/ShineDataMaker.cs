/*
 * Registers factories for three engine data types in a table indexed by data ID minus offSet.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// 引擎自带数据构造器(1:DIntData,2:DateData,3:DStringData)
	/// </summary>
	public class ShineDataMaker:DataMaker
	{
		public ShineDataMaker()
		{
			offSet=1;
			// Array length 3 with offSet 1 means each dataID must be 1, 2 or 3.
			list=new Func<BaseData>[4-offSet];

			list[DIntData.dataID-offSet]=createDIntData;
			list[DateData.dataID-offSet]=createDateData;
			list[DStringData.dataID-offSet]=createDStringData;
		}

		private BaseData createDIntData()
		{
			return new DIntData();
		}

		private BaseData createDateData()
		{
			return new DateData();
		}

		private BaseData createDStringData()
		{
			return new DStringData();
		}
	}
}
