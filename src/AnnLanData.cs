/*
 * Holds a title and content string pair, stored as values in AnnounceData's annLanMaps, and
 * implements the BaseData hooks for binary read and write, copying, comparison, debug text and
 * pool release.
 */
using ShineEngine;

/// <summary>
/// 公告多语言数据
/// </summary>
public class AnnLanData:BaseData
{
	/// <summary>
	/// 标题
	/// </summary>
	public string title;
	/// <summary>
	/// 内容
	/// </summary>
	public string content;
	/// <summary>
	/// Type id that the constructor assigns to _dataID.
	/// </summary>
	public const int dataID=6177;
	
	public AnnLanData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "AnnLanData";
	}
	
	/// <summary>
	/// The full form brackets the two strings between startReadObj and endReadObj using the
	/// returned offset. Reads must follow the same order as toWriteBytesFull: title, then content.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int off=stream.startReadObj();
		
		title=stream.readUTF();
		content=stream.readUTF();
		
		stream.endReadObj(off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int off=stream.startWriteObj();
		
		stream.writeUTF(title);
		stream.writeUTF(content);
		
		stream.endWriteObj(off);
	}
	
	/// <summary>
	/// The simple form has no object bracketing, so it only matches data written by
	/// toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		title=stream.readUTF();
		content=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeUTF(title);
		stream.writeUTF(content);
	}



    protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AnnLanData))
			return;
		
		AnnLanData mData=(AnnLanData)data;
		
		title=mData.title;
		content=mData.content;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is AnnLanData))
			return;
		
		AnnLanData mData=(AnnLanData)data;
		
		title=mData.title;
		content=mData.content;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		AnnLanData mData=(AnnLanData)data;
		
		if(title!=mData.title)
			return false;
		if(content!=mData.content)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("title"); writer.sb.Append(':');writer.sb.Append(title); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("content"); writer.sb.Append(':');writer.sb.Append(content); writer.writeEnter();
	}

	public override void initDefault()
	{

	}

	/// <summary>
	/// Resets both strings to empty rather than null before the instance goes back to the pool.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		title="";
		content="";
	}
}
