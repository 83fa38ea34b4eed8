/*
 * Decodes the outcome of one fishing attempt: funcId, isSuccess, gotScore and a list of new fish
 * type ints. On execute they are forwarded to hme.fishing.OnGainBack. The list is reused across
 * reads when present, the dump prints it indexed, and toRelease resets every field.
 */
using ShineEngine;

public class FishingGainResultResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15718;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 是否钓到鱼了
	/// </summary>
	public bool isSuccess;
	/// <summary>
	/// 获得分数
	/// </summary>
	public int gotScore;
	/// <summary>
	/// 本次钓到新鱼的类型
	/// </summary>
	public IntList newFish;
	
	public FishingGainResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FishingGainResultResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// The stream order is funcId, isSuccess, gotScore, newFish; the bool is read between the
		// two ints.
		funcId=stream.readInt();
		isSuccess=stream.readBoolean();
		gotScore=stream.readInt();
		
		{
			int len=stream.readLen();
			// An existing list is cleared and pre-sized; after toRelease it is null and a new
			// IntList is made. A len of 0 gives an empty list, not null.
			if(newFish!=null)
			{
				newFish.clear();
				newFish.ensureCapacity(len);
			}
			else
				newFish=new IntList();
			IntList values=newFish;
			// The countdown only repeats the read len times. add appends, so values keep stream
			// order, for example 3, 8 read in that order become index 0 and 1.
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
		writer.sb.Append("isSuccess");
		writer.sb.Append(':');
		writer.sb.Append(isSuccess);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gotScore");
		writer.sb.Append(':');
		writer.sb.Append(gotScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("newFish");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		// A null list prints "List<int>=null"; otherwise the count and one "index:value" line per
		// fish follow.
		if(newFish!=null)
		{
			IntList values=newFish;
			int len=values.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;++i)
			{
				int v=values.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.fishing.OnGainBack(funcId,isSuccess,gotScore,newFish);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		isSuccess=false;
		gotScore=0;
		// The list is dropped rather than cleared, so the handler's reference from execute is left
		// untouched.
		newFish=null;
	}
}
