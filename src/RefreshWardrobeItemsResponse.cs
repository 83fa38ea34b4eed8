/*
 * Mirrors the wardrobe add response in shape, reading an int ID list after the base fields, but
 * its execute passes the list to hme.wardrobe.refreshEquipItem.
 */
using ShineEngine;

public class RefreshWardrobeItemsResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15408;
	/// <summary>
	/// 解锁道具
	/// </summary>
	public IntList ids;

	
	public RefreshWardrobeItemsResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RefreshWardrobeItemsResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The list is read inside its own start/end object markers, after base.toReadBytesFull has
		// consumed the inherited fields.
		int _startPos=stream.startReadObj();
		
		int _len=stream.readLen();
		// A list left from earlier use is cleared and grown to the read length; otherwise a new
		// empty list is made before appending.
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
			
			// Each entry prints as index:value on its own tabbed line, for example 0:1001 and
			// 1:1002 for a two-item list.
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
		hme.wardrobe.refreshEquipItem(this.ids);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.ids=null;
	}
}
