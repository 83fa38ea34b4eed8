/*
 * Decodes the PVE collect-exchange entry reply from the byte stream, a function ID followed by one
 * PVESubmitPropOneData object, and hands both to hme.pveSubmitProp.initPVESubmitProp when
 * executed. toWriteDataString renders the same two fields as labelled text lines, and toRelease
 * zeroes them so the instance starts empty on its next use.
 */
using ShineEngine;

/// <summary>
///  PVE收集兑换进入返回
/// </summary>
public class InitPVESubmitPropResponse : HGameResponse
{
	/// <summary>
	/// Null when the stream yielded no object; otherwise the decoded object or a converted copy of
	/// it.
	/// </summary>
	public PVESubmitPropOneData oneData;
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionID;
	/// <summary>
	/// 协议ID InitPVESubmitPropResponse
	///  PVE收集兑换进入返回
	/// </summary>
	public const int dataID = 15439;

	public InitPVESubmitPropResponse()
	{
		_dataID = InitPVESubmitPropResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "InitPVESubmitPropResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		functionID=stream.readInt();//int
		var oneData_1=stream.readDataFullNotNull();//BaseData
		if(oneData_1 != null)
		{
			// An object of the expected type is kept as is. Any other type goes to the else
			// branch, which builds a fresh PVESubmitPropOneData, calls throwTypeReadError unless
			// the read type is a base of PVESubmitPropOneData, and then fills the new object
			// through shadowCopy.
			if(oneData_1 is PVESubmitPropOneData)
			{
				this.oneData=(PVESubmitPropOneData)oneData_1;
			}
			else
			{
				this.oneData=new PVESubmitPropOneData();

				if(!oneData_1.GetType().IsAssignableFrom(typeof(PVESubmitPropOneData)))
				{
					stream.throwTypeReadError(typeof(PVESubmitPropOneData),oneData_1.GetType());
				}

				this.oneData.shadowCopy(oneData_1);
			}
		}
		else
		{
			this.oneData=null;
		}
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		if(this.oneData!=null)
		{
			this.oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PVESubmitPropOneData=null");
		}
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		functionID=0;
		oneData=null;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.pveSubmitProp.initPVESubmitProp(functionID,oneData);
	}
}
