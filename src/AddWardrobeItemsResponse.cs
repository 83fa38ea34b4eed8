/*
 * A response that reads a list of int IDs after its base fields and, when executed, hands that
 * list to hme.wardrobe.addItems.
 */
using ShineEngine;

public class AddWardrobeItemsResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15320;
	/// <summary>
	/// 解锁道具
	/// </summary>
	public IntList ids;

	
	public AddWardrobeItemsResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "AddWardrobeItemsResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base fields are read first and this class's list follows inside its own object
		// markers, so the order must match the writer's.
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		int _len=stream.readLen();
		if(ids!=null)
		{
			ids.clear();
			ids.ensureCapacity(_len);
		}
		else
		{
			ids=new IntList();
		}
		
		IntList ids_inv=ids;
		
		// Values are appended in the order read, so the list keeps the stream's order even though
		// the counter counts down.
		for(int _i1=_len-1;_i1>=0;--_i1)
		{
			int v2;
			v2=stream.readInt();
			
			ids_inv.add(v2);
		}
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("ids");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(ids!=null)
		{
			IntList ids_inv=ids;
			int ids_len=ids_inv.size();
			writer.sb.Append('(');
			writer.sb.Append(ids_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int ids_i=0;ids_i<ids_len;++ids_i)
			{
				int v3=ids_inv.get(ids_i);
				writer.writeTabs();
				writer.sb.Append(ids_i);
				writer.sb.Append(':');
				writer.sb.Append(v3);
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.wardrobe.addItems(this.ids);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// The list reference is dropped after the base release rather than cleared, so a list kept
		// by addItems is left as it was.
		this.ids=null;
	}
}
