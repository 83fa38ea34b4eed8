using ShineEngine;

/// <summary>
/// 投骰子返回(6022)
/// </summary>
public class ReThrowDiceNewResponse:HGameResponse
{
	public const int dataID=15467;//写死 m
	
	/// <summary>
	/// 新的位置
	/// </summary>
	public int newPosition;
	
	/// <summary>
	/// 数据
	/// </summary>
	public IntList dicePoints;
	
	/// <summary>
	/// 数据
	/// </summary>
	public MonoplyData monoplyDO;
	
	public ReThrowDiceNewResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReThrowDiceNewResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// Wire order: newPosition, then the dice list length and its ints, then one MonoplyData
		// object.
		newPosition=stream.readInt();
		
		// Reuses the existing IntList when present, otherwise makes a new one. A length of 0
		// leaves an empty list, not null.
		int len=stream.readLen();
		IntList pointList = dicePoints;
		if(pointList!=null)
		{
			pointList.clear();
			
			pointList.ensureCapacity(len);
		}
		else
		{
			pointList=dicePoints=new IntList();
		}
		
		IntList pointListToFill=pointList;
		
		// The counter only repeats the read. Values are appended, so dicePoints[0] is the first
		// int read. With dice 3 and 5 the list is [3,5].
		for(int i=len - 1;i>=0;--i)
		{
			pointListToFill.add(stream.readInt());
		}
		
		BaseData data=stream.readDataFullNotNull();
		if(data!=null)
		{
			if(data is MonoplyData)
			{
				monoplyDO=(MonoplyData)data;
			}
			else
			{
				monoplyDO=new MonoplyData();
				// A base-type object is shallow-copied into a new MonoplyData. An unrelated type
				// raises a read error.
				if(!(data.GetType().IsAssignableFrom(typeof(MonoplyData))))
				{
					stream.throwTypeReadError(typeof(MonoplyData),data.GetType());
				}
				monoplyDO.shadowCopy(data);
			}
		}
		else
		{
			monoplyDO=null;
		}
		
		stream.endReadObj(_);
	}
	
	/// <summary>
	/// The list prints as "dicePoints:List&lt;int&gt;(2)" followed by indexed lines in braces, or
	/// as "dicePoints:List&lt;int&gt;=null".
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("newPosition");
		writer.sb.Append(':');
		writer.sb.Append(newPosition);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("dicePoints");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		IntList pointList = dicePoints;
		if(pointList!=null)
		{
			int count=pointList.size();
			
			writer.sb.Append('(');
			writer.sb.Append(count);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i < count;++i)
			{
				int point=pointList.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(point);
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
		writer.sb.Append("monoplyDO");
		writer.sb.Append(':');
		if(monoplyDO!=null)
		{
			monoplyDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("MonoplyData=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		newPosition=0;
		dicePoints=null;
		monoplyDO=null;
	}
	
	protected override void execute()
	{
		hme.monoply.ThrowDiceFinish(this.dicePoints,this.monoplyDO);
	}
}
