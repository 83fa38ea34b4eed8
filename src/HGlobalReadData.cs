using ShineEngine;

/// <summary>
/// 客户端：部分全局参数读配置表数据(读表用的)
/// </summary>
public class HGlobalReadData:GGlobalReadData
{
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off1=stream.startReadObj();

		int[] values=BaseC.config.getSwitchReadWriteArr("hglobal");
		if(values==null)
		{
			// Closes the object opened above even when the list is null, keeping the stream
			// balanced.
			stream.endReadObj(_off1);
			return;
		}

		for(int i=0;i<values.Length;++i)
		{
			switch(values[i])
			{
			}
		}

		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// The object toReadBytesFull reads after the base fields; this layer switches no field in.
		stream.endWriteObj(stream.startWriteObj());
	}
}
