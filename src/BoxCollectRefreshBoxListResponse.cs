/*
 * Decodes a funcId followed by a length-prefixed list of BoxCollectBoxData objects, then passes
 * both to hme.boxCollect.RefreshBoxList. The list object is reused across reads while one is held,
 * and it is set to null on release, so the first read after pooling builds a new list.
 * toWriteDataString prints the list with its count and one indexed line per element.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
///  刷新收集箱子
/// </summary>
public class BoxCollectRefreshBoxListResponse:HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// 箱子列表
	/// </summary>
	public SList<BoxCollectBoxData> boxList;

	/// <param name="dataID">dataID:15708</param>
	public const int dataID = 15708;

	public BoxCollectRefreshBoxListResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectRefreshBoxListResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
		
		{
			int len=stream.readLen();
			
			// An existing list is cleared and sized for len rather than replaced; with len 0 it
			// ends up empty but not null.
			if(boxList!=null)
			{
				boxList.clear();
				boxList.ensureCapacity(len);
			}
			else
			{
				boxList=new SList<BoxCollectBoxData>();
			}
			
			SList<BoxCollectBoxData> boxListT=this.boxList;
			
			// The loop counts down only so that it runs len times; elements are still appended in
			// stream order, so with len 3 it reads and adds items 0, 1 and 2.
			for(int i=len-1;i>=0;--i)
			{
				BoxCollectBoxData v;
				BaseData v1=stream.readDataFullNotNull();
				
				if(v1!=null)
				{
					// A BoxCollectBoxData or subclass instance is kept as is. Any other type gets
					// a fresh BoxCollectBoxData filled by shadowCopy, and throwTypeReadError is
					// called first when BoxCollectBoxData is not a subtype of the read type.
					if(v1 is BoxCollectBoxData)
					{
						v=(BoxCollectBoxData)v1;
					}
					else
					{
						v=new BoxCollectBoxData();
						if(!v1.GetType().IsAssignableFrom(typeof(BoxCollectBoxData)))
						{
							stream.throwTypeReadError(typeof(BoxCollectBoxData),v1.GetType());
						}
						v.shadowCopy(v1);
					}
				}
				else
				{
					// A null result is still added, so the list keeps one slot for each encoded
					// element.
					v=null;
				}
				
				boxListT.add(v);
			}
		}
		
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("boxList");
		writer.sb.Append(':');
		writer.sb.Append("List<BoxCollectBoxData>");
		
		if(boxList!=null)
		{
			SList<BoxCollectBoxData> boxList=this.boxList;
			int len=boxList.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int i=0;i<len;i++)
			{
				BoxCollectBoxData v=boxList.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("BoxCollectBoxData=null");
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
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		boxList=null;
	}
	
	protected override void execute()
	{
		hme.boxCollect.RefreshBoxList(funcId,boxList);
	}
}
