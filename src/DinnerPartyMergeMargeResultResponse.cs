/*
 * Decodes a party jewel merge result made of an int function id, a boolean success flag and an
 * embedded JewelMergeMergeData, read in that order, and on execute forwards all three to
 * hme.dinnerPartyMerge.OnJewelMerge. The embedded data goes through the same keep-or-copy step as
 * other nested objects. Release sets it to null and success to false.
 */
using ShineEngine;

/// <summary>
/// 派对宝石合成判定结果
/// </summary>
public class DinnerPartyMergeMargeResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15628;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 是否成功(成功则播 失败需要重新刷新板面)
	/// </summary>
	public bool success;
	/// <summary>
	/// 数据
	/// </summary>
	public JewelMergeMergeData mergeMergeData;

	public DinnerPartyMergeMargeResultResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeMargeResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		funcId=stream.readInt();

		// success is a single boolean between the int and the nested object; reading it out of
		// place would shift every later field.
		success=stream.readBoolean();

		{
			// A JewelMergeMergeData is kept by reference. Any other type gets a fresh instance
			// filled by shadowCopy after the type check, which passes only when the read type is
			// JewelMergeMergeData or a base of it. A null result leaves mergeMergeData null.
			BaseData _bb=stream.readDataFullNotNull();
			if(_bb!=null)
			{
				if(_bb is JewelMergeMergeData)
				{
					mergeMergeData=(JewelMergeMergeData)_bb;
				}
				else
				{
					mergeMergeData=new JewelMergeMergeData();
					if(!_bb.GetType().IsAssignableFrom(typeof(JewelMergeMergeData)))
					{
						stream.throwTypeReadError(typeof(JewelMergeMergeData),_bb.GetType());
					}
					mergeMergeData.shadowCopy(_bb);
					
				}
			}
			else
			{
				mergeMergeData=null;
			}
			
		}

		stream.endReadObj(_sizeLen);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("success");
		writer.sb.Append(':');
		writer.sb.Append(success);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("mergeMergeData");
		writer.sb.Append(':');
		
		if(mergeMergeData!=null)
		{
			mergeMergeData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("JewelMergeMergeData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.success=false;
		this.mergeMergeData=null;
	}

	protected override void execute()
	{
		hme.dinnerPartyMerge.OnJewelMerge(funcId,success,mergeMergeData);
	}
}
