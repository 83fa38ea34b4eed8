/*
 * Describes where a decoration item sits: a pos int array, a rotate flag and an itemId. Both byte
 * forms write pos as a length followed by its values, then rotate and itemId, and the readers
 * follow that order. Readers and full copy reuse the current pos array only when its length
 * already matches. Shadow copy shares the array, and equality compares it element by element.
 */
using System;
using ShineEngine;

/// <summary>
/// 装修坐标信息(createByBytes)
/// </summary>
public class DecorateItemPosData:BaseData
{
	/// <summary>
	///相对位置
	/// </summary>
	public int[] pos;

	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6323;

	/// <summary>
	/// 物品id
	/// </summary>
	public int itemId;

	/// <summary>
	/// 是否旋转
	/// </summary>
	public bool rotate;

	public DecorateItemPosData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DecorateItemPosData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		int len=stream.readLen();
		
		// The existing array is kept only when its length equals the incoming count. For example,
		// a length-2 array receiving 3 values is replaced by a new int[3], while a length-3 one is
		// overwritten in place.
		if(pos==null || pos.Length!=len)
			pos=new int[len];
		
		int[] valuesT=pos;
		
		for(int i=0;i < len;++i)
		{
			int posV;
			
			posV=stream.readInt();
			
			valuesT[i]=posV;
		}
		
		// rotate is read before itemId, matching the write order.
		rotate=stream.readBoolean();
		itemId=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		// pos is written in full from index 0 to its end. A null pos writes no length and is
		// reported through nullObjError.
		if(pos!=null)
		{
			int[] values=pos;
			stream.writeLen(values.Length);
			int v;
			
			for(int i1=0,len1=values.Length;i1 < len1;++i1)
			{
				v=values[i1];
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("pos");
		}
		
		stream.writeBoolean(rotate);
		stream.writeInt(itemId);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len=stream.readLen();
		
		if(pos==null || pos.Length!=len)
			pos=new int[len];
		
		int[] valuesT=pos;
		
		for(int i=0;i < len;++i)
		{
			int posV;
			
			posV=stream.readInt();
			
			valuesT[i]=posV;
		}
		
		rotate=stream.readBoolean();
		itemId=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(pos!=null)
		{
			int[] values=pos;
			stream.writeLen(values.Length);
			int v;
			
			for(int i1=0,len1=values.Length;i1 < len1;++i1)
			{
				v=values[i1];
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("pos");
		}
		
		stream.writeBoolean(rotate);
		stream.writeInt(itemId);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DecorateItemPosData))
			return;
		
		DecorateItemPosData mData=(DecorateItemPosData)data;
		// Shares the source's pos array, so changes to its elements show in both instances.
		pos=mData.pos;
		rotate=mData.rotate;
		itemId=mData.itemId;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DecorateItemPosData))
			return;
		
		DecorateItemPosData mData=(DecorateItemPosData)data;
		
		if(mData.pos!=null)
		{
			int len=mData.pos.Length;
			
			// Copies into a separate array, reusing this one when the lengths match, so the two
			// instances never share pos after a full copy.
			if(pos==null || pos.Length!=len)
				pos=new int[len];
			
			BytesControl.arrayCopy(mData.pos,pos,len);
		}
		else
		{
			pos=null;
			nullObjError("pos");
		}
		
		rotate=mData.rotate;
		itemId=mData.itemId;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		DecorateItemPosData mData=(DecorateItemPosData)data;
		
		// Arrays are equal only with the same length and the same value at each index; both null
		// also counts as equal.
		if(mData.pos!=null)
		{
			if(pos==null)
				return false;
			if(pos.Length!=mData.pos.Length)
				return false;
			
			int[] v1=pos;
			int[] v2=mData.pos;
			int len1=v1.Length;
			
			for(int i1=0;i1 < len1;++i1)
			{
				int a1=v1[i1];
				int a2=v2[i1];
				if(a1!=a2)
					return false;
			}
		}
		else if(pos!=null)
		{
			return false;
		}
		
		if(rotate!=mData.rotate)
			return false;
		if(itemId!=mData.itemId)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Prints pos as Array&lt;int&gt;(n) followed by a braced index:value block, then rotate and
	/// itemId on their own lines.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("pos");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		
		if(pos!=null)
		{
			int v;
			
			int[] usePos=pos;
			int len2=usePos.Length;
			writer.sb.Append('(');
			writer.sb.Append(len2);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i2=0;i2 < len2;++i2)
			{
				v=usePos[i2];
				writer.writeTabs();
				writer.sb.Append(i2);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
		writer.sb.Append("rotate");
		writer.sb.Append(':');
		writer.sb.Append(rotate);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("itemId");
		writer.sb.Append(':');
		writer.sb.Append(itemId);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// An empty array rather than null keeps the writers out of the null branch.
		pos=new int[0];
	}

	protected override void toRelease(DataPool pool)
	{
		// Clears all three fields, so the next read allocates a new pos array.
		pos=null;
		rotate=false;
		itemId=0;
	}

}
