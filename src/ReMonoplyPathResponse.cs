/*
 * Decodes a path-generation reply: a list of MillionaireCubeData elements followed by an int
 * pathIds, passed together to hme.monoply.GeneratePathFinish. Reading reuses an existing cubeList
 * when one is present. toWriteDataString prints the list's size and then one indexed line per
 * element, with null elements shown as "MillionaireCubeData=null". toRelease nulls the list and
 * zeroes pathIds.
 */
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
		
		// The list length comes first. An existing list is cleared and grown to that capacity;
		// otherwise a new SList is created.
		int num=stream.readLen();
		SList<MillionaireCubeData> list1 = cubeList;
		if(list1!=null)
		{
			list1.clear();
			
			list1.ensureCapacity(num);
		}
		else
		{
			list1=cubeList=new SList<MillionaireCubeData>();
		}
		
		SList<MillionaireCubeData> list1__=list1;
		
		// The loop counts down only to repeat num times. Each element is appended in the order it
		// arrives, so num=3 reads three objects and stores them at indexes 0, 1 and 2.
		for(int i1=num - 1;i1>=0;--i1)
		{
			MillionaireCubeData v1;
			BaseData data1=stream.readDataFullNotNull();
			if(data1!=null)
			{
				if(data1 is MillionaireCubeData)
				{
					v1=(MillionaireCubeData)data1;
				}
				else
				{
					v1=new MillionaireCubeData();
					// An object that is not a MillionaireCubeData passes this check only when its
					// runtime type is MillionaireCubeData or one of its base types. It is then
					// copied with shadowCopy into a new MillionaireCubeData. Any other type goes
					// to throwTypeReadError.
					if(!(data1.GetType().IsAssignableFrom(typeof(MillionaireCubeData))))
					{
						stream.throwTypeReadError(typeof(MillionaireCubeData),data1.GetType());
					}
					v1.shadowCopy(data1);
				}
			}
			else
			{
				// A null result is still added, so the list length always equals the sent count.
				v1=null;
			}
			
			list1__.add(v1);
		}
		
		// pathIds follows the whole list in the stream, so it can only be read after every element
		// has been consumed.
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
		SList<MillionaireCubeData> list1 = cubeList;
		if(list1!=null)
		{
			int num1=list1.size();
			
			writer.sb.Append('(');
			writer.sb.Append(num1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1 < num1;++i1)
			{
				MillionaireCubeData v1=list1.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				if(v1!=null)
				{
					v1.writeDataString(writer);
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
