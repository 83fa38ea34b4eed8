/*
 * Updates the list of ids that an operations-activity tool should show. It reads a business id, an
 * int list and a clear flag. execute then looks up the tool for that id through
 * hme.hfunc.getOperationsActivity1Tool and passes it the list and the flag. An id with no tool
 * makes execute return without doing anything.
 */
using System;
using ShineEngine;

/// <summary>
/// 刷新运营活动1需要显示的id列表(s->c)
/// </summary>
public class FuncRefreshOperationsActivity1IDsResponse : HGameResponse
{
	public const int dataID=15335;

	///<summary>
	/// 业务id
	///</summary>
	public int id;

	///<summary>
	/// 需要显示的id列表
	///</summary>
	public IntList showIDs;

	///<summary>
	/// 是否需要清空字典
	///</summary>
	public bool needClearDic;

	public FuncRefreshOperationsActivity1IDsResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "FuncRefreshOperationsActivity1IDsResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		id=stream.readInt();//Client接收服务器--业务id
		{ int len=stream.readLen();
		if(showIDs!=null)
		{
			showIDs.clear();
			showIDs.ensureCapacity(len);
		}
		else
		{
			showIDs=new IntList();
		}
		IntList val=showIDs;
		for(int i=len-1;i>=0;--i)
		{
			int v;
			v=stream.readInt();
			val.add(v);
		} }//Client接收服务器--需要显示的id列表
		// The flag is read only after the whole list, so the list length must be consumed exactly
		// for the flag to decode.
		needClearDic=stream.readBoolean();//Client接收服务器--是否需要清空字典
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("id"); writer.sb.Append(':'); writer.sb.Append(id); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("showIDs"); writer.sb.Append(':'); writer.sb.Append("List<int>"); if(showIDs!=null) { IntList val=showIDs; int len=val.size(); writer.sb.Append('('); writer.sb.Append(len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); for(int i=0;i<len;i++) { int v=val.get(i);writer.writeTabs(); writer.sb.Append(i); writer.sb.Append(':'); writer.sb.Append(v); writer.writeEnter();  } writer.writeRightBrace(); }else{ writer.sb.Append("=null");} writer.writeEnter(); 
		writer.writeTabs(); writer.sb.Append("needClearDic"); writer.sb.Append(':'); writer.sb.Append(needClearDic); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		// The tool is looked up with the received id directly. By contrast,
		// FuncRefreshOperationsActivity1Response looks up its tool by the config's functionType.
		OperationsActivity1Tool tool=hme.hfunc.getOperationsActivity1Tool(id);
		if(tool==null)
		{
			return;
		}
		tool.refreshShowIDs(showIDs,needClearDic);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		id=0;
		// Only this object's reference is dropped; the tool was given the same list reference in
		// execute.
		showIDs=null;
		needClearDic=false;
	}
}
