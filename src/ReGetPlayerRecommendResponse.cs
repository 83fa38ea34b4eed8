/*
 * Decodes a list of recommended contacts and the time of the last recommendation refresh, then on
 * execute hands both to hme.hfriend.onReGetPlayerRecommend. The list object is reused across reads
 * when present and set to null on release. A RecommendContactData element is kept as is, a base
 * type is shadow-copied into a new one, and any other type is a read error.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 重新获取推荐的玩家返回
/// </summary>
public class ReGetPlayerRecommendResponse:HGameResponse
{
	public const int dataID=15354;

	/// <summary>
	/// May hold null entries, because a null decoded element is still added.
	/// </summary>
	public SList<RecommendContactData> list;

	/// <summary>
	/// 上次刷新时间
	/// </summary>
	public long lastRecommendRefreshTime;

	public ReGetPlayerRecommendResponse()
	{
		_dataID=15354;
	}

	protected override void execute()
	{
		hme.hfriend.onReGetPlayerRecommend(list, lastRecommendRefreshTime);
	}

	public override string getDataClassName()
	{
		return "ReGetPlayerRecommendResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		int list_len=stream.readLen();

		if(this.list!=null)
		{
			this.list.clear();

			this.list.ensureCapacity(list_len);
		}
		else
		{
			this.list=new SList<RecommendContactData>();
		}

		SList<RecommendContactData> list_li=(SList<RecommendContactData>)this.list;

		// The counter only counts. Because add appends, elements keep the order in which they
		// arrive on the wire.
		for(int list_i=list_len-1;list_i>=0;--list_i)
		{
			RecommendContactData list_objE;
			BaseData list_objE_1=stream.readDataFullNotNull();
			if(list_objE_1!=null)
			{
				if(list_objE_1 is RecommendContactData)
				{
					list_objE=(RecommendContactData)list_objE_1;
				}
				else
				{
					list_objE=new RecommendContactData();

					// The is-check already failed, so here only a base type of
					// RecommendContactData passes and reaches shadowCopy.
					if(!list_objE_1.GetType().IsAssignableFrom(typeof(RecommendContactData)))
					{
						stream.throwTypeReadError(typeof(RecommendContactData),list_objE_1.GetType());
					}

					list_objE.shadowCopy(list_objE_1);
				}
			}
			else
			{
				list_objE=null;
			}

			list_li.add(list_objE);
		}

		// The refresh time follows the whole list on the wire, so it can be read only after every
		// element.
		this.lastRecommendRefreshTime=stream.readLong();

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		// The list is printed in index order as index:element lines, with
		// RecommendContactData=null for null entries.
		writer.writeTabs(); writer.sb.Append("list"); writer.sb.Append(':'); writer.sb.Append("List<RecommendContactData>"); if(this.list!=null) {SList<RecommendContactData> list_li=(SList<RecommendContactData>)this.list; int list_len=list_li.size(); writer.sb.Append('('); writer.sb.Append(list_len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); for(int list_i=0;list_i<list_len;++list_i) {RecommendContactData list_objE=(RecommendContactData)list_li.get(list_i); writer.writeTabs(); writer.sb.Append(list_i); writer.sb.Append(':');if(list_objE!=null) {list_objE.writeDataString(writer);} else { writer.sb.Append("RecommendContactData=null");} writer.writeEnter();}  writer.writeRightBrace();} else { writer.sb.Append("=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("lastRecommendRefreshTime"); writer.sb.Append(':'); writer.sb.Append(lastRecommendRefreshTime); writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		this.list=null;

		lastRecommendRefreshTime=0L;
	}
}
