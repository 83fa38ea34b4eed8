/*
 * Decodes an analytics log message made of a type string and a string-to-string parameter map,
 * prints both as text, and on execute reacts to one specific log type.
 */
using System;
using ShineEngine;

/// <summary>
/// bi 日志 打点
/// </summary>
public class BILogResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15604;

	/** 日志类型 */
	public string logType;
	/** 参数 */
	public SMap<string,string> paramMap;

	public BILogResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BILogResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		logType=stream.readUTF();

		int arg2;

		// A map left from a previous read is cleared and resized rather than replaced; otherwise a
		// new one is created, sized to the entry count.
		if(this.paramMap!=null)
		{
			this.paramMap.clear();
			this.paramMap.ensureCapacity((arg2=stream.readLen()));
		}
		else
		{
			this.paramMap=new SMap<string,string>((arg2=stream.readLen()));
		}
		SMap<string,string> map0=this.paramMap;
		string key3;
		string val3;
	
		// The count is read once, and the loop then reads that many key/value string pairs; for
		// example, a length of 2 consumes four strings.
		for(int i0_=arg2-1;i0_>=0;--i0_)
		{
			key3=stream.readUTF();
			val3=stream.readUTF();
	
			map0.put(key3,val3);
		}
		

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("logType");
		writer.sb.Append(':');
		writer.sb.Append(logType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("paramMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<string,string>");
		if(paramMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(paramMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!(paramMap.isEmpty()))
			{
				string[] keys0=paramMap.getKeys();
				string[] values0=paramMap.getValues();
				string v03;
	
				int i0_=keys0.Length-1;
				while(i0_>=0)
				{
					// Slots in the key array that hold a null key are skipped when printing.
					if(((v03=keys0[i0_])!=null))
					{
						string iv0=values0[i0_];
						writer.writeTabs();
						writer.sb.Append(v03);
						writer.sb.Append(':');
						writer.sb.Append(iv0);
						writer.writeEnter();
					}

					--i0_;
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		logType="";
		paramMap=null;
	}

	protected override void execute()
	{
		// Only this log type triggers work: its reward_id parameter is parsed as an integer, so
		// "42" becomes 42, and is passed to the team treasure UI. Every other log type is read but
		// not acted on here.
		if(logType.Equals("community_teamtreasure_reward_achieve"))
		{
			String rewardId = paramMap["reward_id"];
			HGameUI.communityTeamTreasure.LogRewardAchieve(int.Parse(rewardId));
		}
	}
}
