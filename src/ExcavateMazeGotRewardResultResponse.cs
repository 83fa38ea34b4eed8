/*
 * Decodes the result of a maze reward claim and passes it to
 * hme.excavateMaze.OnExcavateMazeGotRewardResult. The payload is funcId, progressRewardIndex and
 * the roundsRewardList set of ints. The set instance is reused across reads when one exists, and
 * the dump prints the set's members.
 */
using ShineEngine;

public class ExcavateMazeGotRewardResultResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15671;
	/// <summary>
	/// progressRewardIndex
	/// </summary>
	public int progressRewardIndex;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// roundsRewardList
	/// </summary>
	public IntSet roundsRewardList;
	
	public ExcavateMazeGotRewardResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ExcavateMazeGotRewardResultResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// funcId comes before progressRewardIndex in the stream, even though it is declared
		// second.
		funcId=stream.readInt();
		progressRewardIndex=stream.readInt();
		
		{
			int len=stream.readLen();
			// An existing set is cleared and sized for len entries, so repeated reads into one
			// instance reuse it. After toRelease the field is null, so a new IntSet is made.
			if(roundsRewardList!=null)
			{
				roundsRewardList.clear();
				roundsRewardList.ensureCapacity(len);
			}
			else
				roundsRewardList=new IntSet();
			IntSet values=roundsRewardList;
			// The countdown only repeats the read len times; the index is not used for placement.
			for(int i=len - 1;i >= 0;--i)
			{
				int v;
				v=stream.readInt();
				
				values.add(v);
			}
		}
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("progressRewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(progressRewardIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("roundsRewardList");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(roundsRewardList!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(roundsRewardList.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// An empty set prints only "(0)" and the braces.
			if(!roundsRewardList.isEmpty())
			{
				// The set's key array is walked backwards and slots equal to getFreeValue are
				// skipped, since they hold no entry. Printed order follows slot order, not the
				// order values arrived in.
				int roundsRewardListFreeVal=roundsRewardList.getFreeValue();
				int[] roundsRewardListKeys=roundsRewardList.getKeys();
				for(int roundsRewardListIndex=roundsRewardListKeys.Length - 1;roundsRewardListIndex >= 0;--roundsRewardListIndex)
				{
					int k=roundsRewardListKeys[roundsRewardListIndex];
					if(k!=roundsRewardListFreeVal)
					{
						writer.writeTabs();
						writer.sb.Append(k);
						writer.writeEnter();
					}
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
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateMaze.OnExcavateMazeGotRewardResult(funcId,progressRewardIndex,roundsRewardList);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		progressRewardIndex=0;
		roundsRewardList=null;
	}
}
