/*
 * Decodes a list of refund info strings and logs them as one analytics event named refund. The
 * list is serialized to JSON with MiniJSON and attached under the key info before LogEvent is
 * called.
 */
using ShineEngine;

public class RefundResponse : HGameResponse
{
	/** 退款信息 */
	public SList<string> infos;

	public const int dataID = 15555;

	public RefundResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefundResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		// Count of strings that follow, each read with readUTF. An existing list is cleared and
		// reused, otherwise a new one is made, so infos is non-null after any read.
		int _infosLen=stream.readLen();

		if(infos!=null)
		{
			infos.clear();
			infos.ensureCapacity(_infosLen);
		}
		else
		{
			infos=new SList<string>();
		}
		
		SList<string> infos_list=this.infos;
		
		// Counts down only to loop len times; add keeps the stream order, so len 2 with a and b
		// yields [a, b].
		for(int _infosI=_infosLen-1;_infosI >= 0;--_infosI)
		{
			string _infos_v;
			_infos_v=(string)stream.readUTF();
			
			infos_list.add(_infos_v);
		}

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("infos");
		writer.sb.Append(':');
		writer.sb.Append("List<string>");
		if(infos!=null)
		{
			SList<string> infos_list=this.infos;
			int infos_len=infos_list.size();
			writer.sb.Append('(');
			writer.sb.Append(infos_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _infos_i=0;_infos_i<infos_len;++_infos_i)
			{
				string _infos_v=infos_list.get(_infos_i);
				writer.writeTabs();
				writer.sb.Append(_infos_i);
				writer.sb.Append(':');
				writer.sb.Append(_infos_v);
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

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		infos=null;
	}

	protected override void execute()
	{
		// The whole list becomes one JSON string, so every refund info in the message goes into a
		// single event.
		string infoJson = Facebook.MiniJSON.Json.Serialize(infos.toNatureList());
		GamePlus.Analysis.EventTracker.Instance().Add("info", infoJson).LogEvent("refund");
	}
}
