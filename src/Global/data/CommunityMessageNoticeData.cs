/*
 * Extends the base message with two strings and an int. Every hook calls the base version first,
 * so on the wire the base fields come before args1, args2 and args3. In the full form each class
 * level gets its own startReadObj/endReadObj frame. Both copy methods share the strings by
 * reference, which works as a copy because strings are immutable.
 */
using ShineEngine;

/// <summary>
/// 社团系统通知消息(数据ID 5615, HCommunityChatUILogic按它判断)
/// </summary>
public class CommunityMessageNoticeData:CommunityMessageBaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5615;
	
	/// <summary>
	/// 参数1
	/// </summary>
	public string args1;
	
	/// <summary>
	/// 参数2
	/// </summary>
	public string args2;
	
	/// <summary>
	/// 参数3
	/// </summary>
	public int args3;
	
	public CommunityMessageNoticeData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMessageNoticeData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// This second frame wraps only this class's fields and follows the frame the base call has
		// already closed.
		int _off=stream.startReadObj();
		
		args1=stream.readUTF();
		
		args2=stream.readUTF();
		
		args3=stream.readInt();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off=stream.startWriteObj();
		
		stream.writeUTF(args1);
		
		stream.writeUTF(args2);
		
		stream.writeInt(args3);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		args1=stream.readUTF();
		
		args2=stream.readUTF();
		
		args3=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeUTF(args1);
		
		stream.writeUTF(args2);
		
		stream.writeInt(args3);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		// The base part is still copied when data is only a CommunityMessageBaseData; the args
		// then keep their old values.
		if(!(data is CommunityMessageNoticeData))
			return;
		
		CommunityMessageNoticeData mData=(CommunityMessageNoticeData)data;
		
		args1=mData.args1;
		args2=mData.args2;
		args3=mData.args3;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CommunityMessageNoticeData))
			return;
		
		CommunityMessageNoticeData mData=(CommunityMessageNoticeData)data;
		
		args1=mData.args1;
		
		args2=mData.args2;
		
		args3=mData.args3;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		CommunityMessageNoticeData mData=(CommunityMessageNoticeData)data;
		
		// String != compares contents, so two notices with equal text held in separate string
		// objects still count as equal.
		if(args1!=mData.args1)
			return false;
		
		if(args2!=mData.args2)
			return false;
		
		if(args3!=mData.args3)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("args1");
		writer.sb.Append(':');
		// Appending a null string adds nothing, so a null args1 prints as "args1:" with an empty
		// value.
		writer.sb.Append(args1);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("args2");
		writer.sb.Append(':');
		writer.sb.Append(args2);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("args3");
		writer.sb.Append(':');
		writer.sb.Append(args3);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		args1=null;
		args2=null;
		args3=0;
	}
}
