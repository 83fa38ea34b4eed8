/*
 * Decodes a bundle refresh in three parts: a list of manual bundle records, an int-to-long map of
 * auto-bundle entries and a next push time. On execute it passes them to the bundle handler's
 * RefreshBundle in the order map, list, time, which differs from the wire order of list, map,
 * long. toWriteDataString renders all three, and toRelease nulls the collections and zeroes the
 * time.
 */
using ShineEngine;

/// <summary>
/// 响应刷新手动队列红点(功能模块：建筑界面)
/// </summary>
public class ReManulBundleResponse:HGameResponse
{
	public const int dataID=15358;

	/// <summary>
	/// 手动打包列表
	/// </summary>
	public SList<ManuBundleData> manuaBundle;

	/// <summary>
	/// 自动打包下次推送时间
	/// </summary>
	public long nextPushTime;

	/// <summary>
	/// 自动打包集市到账奖励
	/// </summary>
	public IntLongMap autoBundle;

	public ReManulBundleResponse()
	{
		_dataID=15358;
	}

	protected override void execute()
	{
		hme.bundle.RefreshBundle(autoBundle,manuaBundle,nextPushTime);
	}

	public override string getDataClassName()
	{
		return "ReManulBundleResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		{
			// Manual bundles come first, as a count followed by that many full data records. An
			// earlier list is cleared and reused, and a count of 0 leaves it empty but non-null.
			int len=stream.readLen();
			
			if(manuaBundle!=null)
			{
				manuaBundle.clear();
				manuaBundle.ensureCapacity(len);
			}
			else
			{
				manuaBundle=new SList<ManuBundleData>();
			}
			
			SList<ManuBundleData> list=this.manuaBundle;
			
			for(int i=len-1;i>=0;--i)
			{
				ManuBundleData v;
				
				{
					BaseData _temp=stream.readDataFullNotNull();
					
					if(_temp!=null)
					{
						// Matching records are kept. Others are rebuilt as a new ManuBundleData by
						// shadowCopy, after throwTypeReadError is called if their type is not a
						// base of ManuBundleData.
						if(_temp is ManuBundleData)
						{
							v=(ManuBundleData)_temp;
						}
						else
						{
							v=new ManuBundleData();
							
							if(!_temp.GetType().IsAssignableFrom(typeof(ManuBundleData)))
							{
								stream.throwTypeReadError(typeof(ManuBundleData),_temp.GetType());
							}
							
							v.shadowCopy(_temp);
						}
					}
					else
					{
						v=null;
					}
				}
				
				list.add(v);
			}
		}
		
		{
			// The map has its own count. A fresh map is presized with it, and an existing one is
			// cleared and given that capacity.
			int len=stream.readLen();
			
			if(autoBundle!=null)
			{
				autoBundle.clear();
				autoBundle.ensureCapacity(len);
			}
			else
			{
				autoBundle=new IntLongMap(len);
			}
			
			IntLongMap map=this.autoBundle;
			
			for(int i=len-1;i>=0;--i)
			{
				int k;
				long v;
				
				// Each entry is an int key followed by a long value, so the two reads must stay in
				// this order.
				k=stream.readInt();
				
				v=stream.readLong();
				
				map.put(k,v);
			}
		}
		
		nextPushTime=stream.readLong();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("manuaBundle");
		writer.sb.Append(':');
		writer.sb.Append("List<ManuBundleData>");
		
		if(manuaBundle!=null)
		{
			SList<ManuBundleData> list=this.manuaBundle;
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				ManuBundleData v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ManuBundleData=null");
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
		writer.sb.Append("autoBundle");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,long>");
		
		if(autoBundle!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.autoBundle.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// The dump walks the map's raw key array from the end and skips slots whose key equals
			// getFreeValue, so entries appear in backing-array order.
			if(!autoBundle.isEmpty())
			{
				int freeVal=this.autoBundle.getFreeValue();
				int[] keys=this.autoBundle.getKeys();
				long[] values=this.autoBundle.getValues();
				int k;
				long v;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=freeVal)
					{
						v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append(v);
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nextPushTime");
		writer.sb.Append(':');
		writer.sb.Append(nextPushTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.manuaBundle=null;
		this.autoBundle=null;
		this.nextPushTime=0;
	}
}
