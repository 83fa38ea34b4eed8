using ShineEngine;

/// <summary>
/// 生成道路返回(6023)
/// </summary>
public class ReMonoplyPathResponse:HGameResponse
{
	public const int dataID=15468;//写死 m
	
	/// <summary>
	/// 位置
	/// </summary>
	public SList<MillionaireCubeData> cubeList;
	
	/// <summary>
	/// 随机格子
	/// </summary>
	public int pathIds;
	
	public ReMonoplyPathResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReMonoplyPathResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// An existing cubeList is cleared and reused. After toRelease it is null, so a new list is
		// made.
		int len=stream.readLen();
		SList<MillionaireCubeData> cubes = cubeList;
		if(cubes!=null)
		{
			cubes.clear();
			
			cubes.ensureCapacity(len);
		}
		else
		{
			cubes=cubeList=new SList<MillionaireCubeData>();
		}
		
		SList<MillionaireCubeData> cubesToFill=cubes;
		
		// The counter only repeats the read. add appends, so entries keep wire order. With len=3
		// the loop runs for 2, 1, 0 and adds three items.
		for(int i=len - 1;i>=0;--i)
		{
			MillionaireCubeData cube;
			BaseData data=stream.readDataFullNotNull();
			if(data!=null)
			{
				if(data is MillionaireCubeData)
				{
					cube=(MillionaireCubeData)data;
				}
				else
				{
					cube=new MillionaireCubeData();
					// A base-type object is shallow-copied into a new MillionaireCubeData. Any
					// other type raises a read error.
					if(!(data.GetType().IsAssignableFrom(typeof(MillionaireCubeData))))
					{
						stream.throwTypeReadError(typeof(MillionaireCubeData),data.GetType());
					}
					cube.shadowCopy(data);
				}
			}
			else
			{
				// A null entry is kept as a null slot, so the list still holds len entries.
				cube=null;
			}
			
			cubesToFill.add(cube);
		}
		
		// pathIds follows the whole list on the wire.
		pathIds=stream.readInt();
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("cubeList");
		writer.sb.Append(':');
		writer.sb.Append("List<MillionaireCubeData>");
		SList<MillionaireCubeData> cubes = cubeList;
		if(cubes!=null)
		{
			int count=cubes.size();
			
			writer.sb.Append('(');
			writer.sb.Append(count);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i < count;++i)
			{
				MillionaireCubeData cube=cubes.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(cube!=null)
				{
					cube.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MillionaireCubeData=null");
				}
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("pathIds");
		writer.sb.Append(':');
		writer.sb.Append(pathIds);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		cubeList=null;
		pathIds=0;
	}
	
	protected override void execute()
	{
		hme.monoply.GeneratePathFinish(this.cubeList,this.pathIds);
	}
}
