/*
 * Decodes a server message carrying a whole excavate map: a jagged int array of cell values, a
 * matching-style jagged bool array of excavated flags, plus funcId, isOpen and selectIndex. When
 * executed, it passes them to hme.excavateMap.ChangeGridData. toReadBytesFull fills the fields in
 * a fixed stream order. toWriteDataString prints the same fields as indented text, and toRelease
 * clears them so the instance can be read again.
 */
using ShineEngine;

public class ExcavateMapRefreshGridResponse:HGameResponse
{
	
	
	
	
	
	
	/// <summary>
	/// Identifies this message type; the constructor copies it into _dataID.
	/// </summary>
	public const int dataID=15700;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 整个玩家地图的格子信息
	/// </summary>
	public int[][] gridS;
	/// <summary>
	/// excavate
	/// </summary>
	public bool[][] excavatedS;
	/// <summary>
	/// isOpen
	/// </summary>
	public bool isOpen;
	/// <summary>
	/// selectIndex
	/// </summary>
	public int selectIndex;
	
	public ExcavateMapRefreshGridResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateMapRefreshGridResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base class reads its part first, and the fields below follow it in the stream.
		base.toReadBytesFull(stream);
		
		// The returned value is handed back to endReadObj after the last field, so the two calls
		// bracket every read of this object.
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, gridS, excavatedS, isOpen, selectIndex. Moving any read
		// shifts every later value.
		funcId=stream.readInt();
		
		{
			int len=stream.readLen();
			// The outer array is kept when its length already matches, for example an earlier
			// 5-row grid reused for a new 5-row read. Each row below is always a new array, so
			// rows may differ in length.
			if(gridS==null || gridS.Length!=len)
				gridS=new int[len][];
			int[][] values=gridS;
			for(int i=0;i<len;++i)
			{
				int[] v;
				// Every row has its own length prefix; a length of 0 gives an empty row, not null.
				int len2=stream.readLen();
				v=new int[len2];
				int[] values2=v;
				for(int i2=0;i2<len2;++i2)
				{
					int v2;
					v2=stream.readInt();
					values2[i2]=v2;
				}
				
				values[i]=v;
			}
		}
		
		{
			int len=stream.readLen();
			// This uses the same row-by-row layout as gridS, but nothing here checks that both
			// arrays have the same shape.
			if(excavatedS==null || excavatedS.Length!=len)
				excavatedS=new bool[len][];
			bool[][] values=excavatedS;
			for(int i=0;i<len;++i)
			{
				bool[] v;
				int len2=stream.readLen();
				v=new bool[len2];
				bool[] values2=v;
				for(int i2=0;i2<len2;++i2)
				{
					bool v2;
					v2=stream.readBoolean();
					values2[i2]=v2;
				}
				
				values[i]=v;
			}
		}
		isOpen=stream.readBoolean();
		selectIndex=stream.readInt();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gridS");
		writer.sb.Append(':');
		// Two rows of three cells print as "gridS:Array<int[]>(2)", then a braced block with
		// "0:Array<int>(3)" and its three "index:value" lines. A null array prints "=null" after
		// the tag instead.
		writer.sb.Append("Array<int[]>");
		if(gridS!=null)
		{
			int[][] values=gridS;
			int olen=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(olen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<olen;++i)
			{
				int[] v=values[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<int>");
				if(v!=null)
				{
					int[] values2=v;
					int len=values2.Length;
					writer.sb.Append('(');
					writer.sb.Append(len);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					
					for(int i2=0;i2<len;++i2)
					{
						int v2=values2[i2];
						writer.writeTabs();
						writer.sb.Append(i2);
						writer.sb.Append(':');
						writer.sb.Append(v2);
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
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("excavatedS");
		writer.sb.Append(':');
		writer.sb.Append("Array<bool[]>");
		if(excavatedS!=null)
		{
			bool[][] values=excavatedS;
			int olen=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(olen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<olen;++i)
			{
				bool[] v=values[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<bool>");
				if(v!=null)
				{
					bool[] values2=v;
					int len=values2.Length;
					writer.sb.Append('(');
					writer.sb.Append(len);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					
					for(int i2=0;i2<len;++i2)
					{
						bool v2=values2[i2];
						writer.writeTabs();
						writer.sb.Append(i2);
						writer.sb.Append(':');
						writer.sb.Append(v2);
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
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("selectIndex");
		writer.sb.Append(':');
		writer.sb.Append(selectIndex);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		// The arrays are passed by reference, so the handler sees exactly the objects decoded
		// above.
		hme.excavateMap.ChangeGridData(funcId,gridS,excavatedS,isOpen,selectIndex);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Collections are set to null rather than emptied, so the next read allocates new arrays
		// and does not touch what the handler was given.
		base.toRelease(pool);
		funcId=0;
		gridS=null;
		excavatedS=null;
		isOpen=false;
		selectIndex=0;
	}
}
