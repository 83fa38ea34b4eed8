/*
 * Holds one reply or notification record for a player (ids, texts, time, type, item string,
 * template texts) and moves it through the engine's data hooks: two binary encodings, shallow and
 * deep copy, field-wise equality, a text dump and a reset for pooling. Every hook visits the same
 * twelve instance fields, so adding a field means touching each of them. The read order in both
 * serializers must stay identical to the write order. That order is not the declaration order:
 * items follows createTime, and templateTitle comes before templateContent.
 */
using ShineEngine;

///
/// 回复反馈数据
///
public class ReplyFeedbackData:BaseData
{
	/// <summary>
	/// 角色id
	/// </summary>
	public long playerId;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6140;

	/// <summary>
	/// 标题
	/// </summary>
	public string title;

	/// <summary>
	/// 内容
	/// </summary>
	public string content;

	/// <summary>
	/// 创建时间
	/// </summary>
	public long createTime;

	/// <summary>
	/// 反馈 1或者更新通知 2
	/// </summary>
	public int type;

	/// <summary>
	/// 生成批次
	/// </summary>
	public string batchIds;

	/// <summary>
	/// 平台
	/// </summary>
	public string platform;

	/// <summary>
	/// 发送方
	/// </summary>
	public string sender;

	/// <summary>
	/// 模板内容
	/// </summary>
	public string templateContent;

	/// <summary>
	/// 模板标题
	/// </summary>
	public string templateTitle;

	/// <summary>
	/// 反馈ID
	/// </summary>
	public int id;

	/// <summary>
	/// 邮件道具
	/// </summary>
	public string items;
	
	public ReplyFeedbackData()
	{
		// Stores the type constant in the inherited _dataID field at construction, so every
		// instance carries 6140.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		// Hard-coded string, so renaming the class does not change what this returns.
		return "ReplyFeedbackData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned by startReadObj must be handed unchanged to endReadObj, and the reads
		// between them must mirror toWriteBytesFull exactly.
		int _readLen=stream.startReadObj();
		
		// Wire order is playerId, title, content, createTime, items, type, batchIds, platform,
		// sender, templateTitle, templateContent, id; a reader and writer that disagree on one
		// position misread every later field.
		playerId=stream.readLong();
		title=stream.readUTF();
		content=stream.readUTF();
		createTime=stream.readLong();
		items=stream.readUTF();
		type=stream.readInt();
		batchIds=stream.readUTF();
		platform=stream.readUTF();
		sender=stream.readUTF();
		templateTitle=stream.readUTF();
		templateContent=stream.readUTF();
		id=stream.readInt();
		
		stream.endReadObj(_readLen);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The position from startWriteObj goes back to endWriteObj after the last field.
		int _writeLenPos=stream.startWriteObj();
		
		stream.writeLong(playerId);
		stream.writeUTF(title);
		stream.writeUTF(content);
		stream.writeLong(createTime);
		stream.writeUTF(items);
		stream.writeInt(type);
		stream.writeUTF(batchIds);
		stream.writeUTF(platform);
		stream.writeUTF(sender);
		stream.writeUTF(templateTitle);
		stream.writeUTF(templateContent);
		stream.writeInt(id);
		
		stream.endWriteObj(_writeLenPos);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same fields in the same order as the full form, but without the startReadObj/endReadObj
		// bracket; toWriteBytesSimple must write this exact sequence.
		playerId=stream.readLong();
		title=stream.readUTF();
		content=stream.readUTF();
		createTime=stream.readLong();
		items=stream.readUTF();
		type=stream.readInt();
		batchIds=stream.readUTF();
		platform=stream.readUTF();
		sender=stream.readUTF();
		templateTitle=stream.readUTF();
		templateContent=stream.readUTF();
		id=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(playerId);
		stream.writeUTF(title);
		stream.writeUTF(content);
		stream.writeLong(createTime);
		stream.writeUTF(items);
		stream.writeInt(type);
		stream.writeUTF(batchIds);
		stream.writeUTF(platform);
		stream.writeUTF(sender);
		stream.writeUTF(templateTitle);
		stream.writeUTF(templateContent);
		stream.writeInt(id);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored and leaves this instance unchanged.
		if(!(data is ReplyFeedbackData))
			return;
		
		ReplyFeedbackData dataT=(ReplyFeedbackData)data;
		
		// All fields are numbers or immutable strings, so copying references is enough, and toCopy
		// below does the same.
		playerId=dataT.playerId;
		title=dataT.title;
		content=dataT.content;
		createTime=dataT.createTime;
		items=dataT.items;
		type=dataT.type;
		batchIds=dataT.batchIds;
		platform=dataT.platform;
		sender=dataT.sender;
		templateTitle=dataT.templateTitle;
		templateContent=dataT.templateContent;
		id=dataT.id;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ReplyFeedbackData))
			return;
		
		ReplyFeedbackData dataT=(ReplyFeedbackData)data;
		
		playerId=dataT.playerId;
		title=dataT.title;
		content=dataT.content;
		createTime=dataT.createTime;
		items=dataT.items;
		type=dataT.type;
		batchIds=dataT.batchIds;
		platform=dataT.platform;
		sender=dataT.sender;
		templateTitle=dataT.templateTitle;
		templateContent=dataT.templateContent;
		id=dataT.id;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so callers must pass a ReplyFeedbackData; the comparison
		// stops at the first differing field.
		ReplyFeedbackData dataT=(ReplyFeedbackData)data;
		
		if(this.playerId!=dataT.playerId)
			return false;
		
		// String != compares contents, not references; null and "" count as different.
		if(this.title!=dataT.title)
			return false;
		
		if(this.content!=dataT.content)
			return false;
		
		if(this.createTime!=dataT.createTime)
			return false;
		
		if(this.items!=dataT.items)
			return false;
		
		if(this.type!=dataT.type)
			return false;
		
		if(this.batchIds!=dataT.batchIds)
			return false;
		
		if(this.platform!=dataT.platform)
			return false;
		
		if(this.sender!=dataT.sender)
			return false;
		
		if(this.templateTitle!=dataT.templateTitle)
			return false;
		
		if(this.templateContent!=dataT.templateContent)
			return false;
		
		if(this.id!=dataT.id)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field becomes one line of indentation, name, colon and value, e.g. playerId 42
		// gives "playerId:42"; a null string appends nothing after the colon.
		writer.writeTabs();
		writer.sb.Append("playerId");
		writer.sb.Append(':');
		writer.sb.Append(playerId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("title");
		writer.sb.Append(':');
		writer.sb.Append(title);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("content");
		writer.sb.Append(':');
		writer.sb.Append(content);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("createTime");
		writer.sb.Append(':');
		writer.sb.Append(createTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("items");
		writer.sb.Append(':');
		writer.sb.Append(items);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("batchIds");
		writer.sb.Append(':');
		writer.sb.Append(batchIds);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("platform");
		writer.sb.Append(':');
		writer.sb.Append(platform);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("sender");
		writer.sb.Append(':');
		writer.sb.Append(sender);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("templateTitle");
		writer.sb.Append(':');
		writer.sb.Append(templateTitle);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("templateContent");
		writer.sb.Append(':');
		writer.sb.Append(templateContent);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
	}

	/// <summary>
	/// Fields keep their C# defaults: zero numbers and null strings.
	/// </summary>
	public override void initDefault()
	{
		
	}

	protected override void toRelease(DataPool pool)
	{
		// Strings are reset to "" rather than null, so a pooled instance holds empty strings.
		playerId=0L;
		title="";
		content="";
		createTime=0L;
		items="";
		type=0;
		batchIds="";
		platform="";
		sender="";
		templateTitle="";
		templateContent="";
		id=0;
		
	}

}
