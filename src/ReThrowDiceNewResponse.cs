/*
 * Decodes a dice-throw reply: an int newPosition, an IntList of dice points and one MonoplyData
 * object, read in that order. execute passes dicePoints and monoplyDO to
 * hme.monoply.ThrowDiceFinish. Reading reuses an existing dicePoints list after clearing it.
 * toWriteDataString prints all three fields, including the list's size and indexed values.
 * toRelease zeroes newPosition and nulls both references.
 */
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
		
		newPosition=stream.readInt();
		
		// The dice list is a length followed by that many ints. An existing IntList is cleared and
		// grown, or a new one is made if the field is null.
		int num=stream.readLen();
		IntList list1 = dicePoints;
		if(list1!=null)
		{
			list1.clear();
			
			list1.ensureCapacity(num);
		}
		else
		{
			list1=dicePoints=new IntList();
		}
		
		IntList list1__=list1;
		
		// The loop counts down only to run num times. For num=2 two ints are read and appended in
		// stream order.
		for(int i1=num - 1;i1>=0;--i1)
		{
			list1__.add(stream.readInt());
		}
		
		// After the list, a single data object is read for monoplyDO.
		BaseData data1=stream.readDataFullNotNull();
		if(data1!=null)
		{
			if(data1 is MonoplyData)
			{
				monoplyDO=(MonoplyData)data1;
			}
			else
			{
				monoplyDO=new MonoplyData();
				// An object that is not a MonoplyData is kept only if its type is MonoplyData or
				// one of its bases. Its data is then copied with shadowCopy into a new
				// MonoplyData; any other type goes to throwTypeReadError.
				if(!(data1.GetType().IsAssignableFrom(typeof(MonoplyData))))
				{
					stream.throwTypeReadError(typeof(MonoplyData),data1.GetType());
				}
				monoplyDO.shadowCopy(data1);
			}
		}
		else
		{
			// A null object leaves monoplyDO null, and toWriteDataString then prints
			// "MonoplyData=null".
			monoplyDO=null;
		}
		
		stream.endReadObj(_);
	}
	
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
		IntList list1 = dicePoints;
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
				int v1=list1.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				writer.sb.Append(v1);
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
