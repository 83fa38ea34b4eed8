/*
 * Decodes the reply to a tangram placement: function id, riddle id, a length-prefixed list of
 * piece ids and an auto-puzzle flag. execute forwards all four to
 * hme.tangramGame.doTangramGamePuzzlePicture. The list object is reused across reads when present
 * and dropped on release.
 */
using ShineEngine;

/// <summary>
/// 玩家拼图
/// </summary>
public class ReReceiveTangramGamePuzzlePictureResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15542;
	/**活动功能id**/
	public int functionId;
	/**拼图碎片id**/
	public IntList debrisIds;
	/**是否自动拼图**/
	public bool autoPuzzle;
	/**自动拼图的谜题id**/
	public int riddleId;

	public ReReceiveTangramGamePuzzlePictureResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveTangramGamePuzzlePictureResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionId=stream.readInt();
		
		riddleId=stream.readInt();
		
		// The list has no presence flag; a length always follows riddleId. After a read, debrisIds
		// is never null, and a length of 0 gives an empty list.
		int _len1=stream.readLen();
		
		// An existing list is cleared and grown to the needed capacity rather than replaced.
		// toRelease nulls it, so the first read after a release allocates a new one.
		if(debrisIds!=null)
		{
			debrisIds.clear();
			debrisIds.ensureCapacity(_len1);
		}
		else
		{
			debrisIds=new IntList();
		}
		
		IntList _list1=debrisIds;
		int _v1;
		
		// The countdown only counts iterations, and each value is appended, so stream order is
		// kept. For example, a length of 2 with values 4 then 9 gives [4, 9].
		for(int _i1=_len1 - 1;_i1 >= 0;--_i1)
		{
			_v1=stream.readInt();
			
			_list1.add(_v1);
		}
		
		// autoPuzzle comes last on the wire, even though it is declared before riddleId.
		autoPuzzle=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("riddleId");
		writer.sb.Append(':');
		writer.sb.Append(riddleId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("debrisIds");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(debrisIds!=null)
		{
			IntList _list1=debrisIds;
			int _len1=_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _i1=0;_i1 < _len1;++_i1)
			{
				int _v1=_list1.get(_i1);
				
				writer.writeTabs();
				writer.sb.Append(_i1);
				writer.sb.Append(':');
				writer.sb.Append(_v1);
				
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
		writer.sb.Append("autoPuzzle");
		writer.sb.Append(':');
		writer.sb.Append(autoPuzzle);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		riddleId=0;
		debrisIds=null;
		autoPuzzle=false;
	}
	
	protected override void execute() {
		hme.tangramGame.doTangramGamePuzzlePicture(functionId, riddleId, debrisIds, autoPuzzle);
	}

}
