/*
 * Decodes a refreshed announcement list, prints it, and on execute hands the list to
 * hme.hsystem.OnAnnounce. The list has no presence flag, so after a read it is never null, though
 * it can be empty and can hold null entries.
 */
using ShineEngine;

/// <summary>
/// 刷新公告返回
/// </summary>
public class RefreshAnnounceResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15376;

	/** 公告数量 */
	public SList<AnnounceData> announceDOList;

	public RefreshAnnounceResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefreshAnnounceResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// The element count comes first; a count of zero gives an empty list.
		int arg1=stream.readLen();

	
		if(this.announceDOList!=null)
		{
			this.announceDOList.clear();
			this.announceDOList.ensureCapacity(arg1);
		}
		else
		{
			this.announceDOList=new SList<AnnounceData>();
		}
		BaseData func2;

		AnnounceData v02;
		SList<AnnounceData> list0=this.announceDOList;
	
		// The loop counts down but appends, so entries keep stream order. Each entry is read as a
		// full object, and a null result is added as a null element rather than skipped.
		for(int i0_=arg1-1;i0_>=0;--i0_)
		{
			if((func2=stream.readDataFullNotNull())!=null)
			{
				if(func2 is AnnounceData)
				{
					v02=(AnnounceData)func2;
				}
				else
				{
					v02=new AnnounceData();
					// An object that is not an AnnounceData is accepted only if AnnounceData
					// derives from its type, and shadowCopy then fills a new AnnounceData from it.
					if(!(func2.GetType().IsAssignableFrom(typeof(AnnounceData))))
					{
						stream.throwTypeReadError(typeof(AnnounceData),func2.GetType());
					}
		
					v02.shadowCopy(func2);
				}
			}
			else
			{
				v02=null;
			}
			
			list0.add(v02);
		}
		

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("announceDOList");
		writer.sb.Append(':');
		writer.sb.Append("List<AnnounceData>");
		if(announceDOList!=null)
		{
			SList<AnnounceData> list0=announceDOList;
			AnnounceData[] values0=list0.getValues();
			AnnounceData v03;
	
			int len0;
			writer.sb.Append('(');
			writer.sb.Append((len0=list0.size()));
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i0_=0;i0_<len0;++i0_)
			{
				v03=values0[i0_];
	
				writer.writeTabs();
				writer.sb.Append(i0_);
				writer.sb.Append(':');
				if(v03!=null)
				{
					v03.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("AnnounceData=null");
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

	protected override void execute()
	{
		hme.hsystem.OnAnnounce(announceDOList);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		announceDOList=null;
	}
}
