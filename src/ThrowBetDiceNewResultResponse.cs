/*
 * Decodes a bet-dice result: funcId, a list of MonopolyNewStepsActionData steps, then the ints
 * dicePoints and numberOfThrows. All four are passed to hme.monopolyNew.ThrowBetDiceResult.
 * Reading reuses an existing steps list after clearing it. toWriteDataString prints funcId, the
 * list with its size and indexed elements, and then the two trailing ints. toRelease zeroes the
 * ints and nulls the list.
 */
using ShineEngine;

/// <summary>
/// 投骰结果返回(账号)
/// </summary>
public class ThrowBetDiceNewResultResponse:HGameResponse
{
	public const int dataID=15723;//写死 m
	
	/// <summary>
	/// FUNC_ID_MONOMOPLY_NEW_THROW_BET_DICE_RESULT(ThrowBetDiceNewResultResponse)
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 相关步骤
	/// </summary>
	public SList<MonopolyNewStepsActionData> steps;
	
	/// <summary>
	///  骰子点数
	/// </summary>
	public int dicePoints;
	
	/// <summary>
	/// 本回合剩余投骰次数
	/// </summary>
	public int numberOfThrows;
	
	public ThrowBetDiceNewResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ThrowBetDiceNewResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		funcId=stream.readInt();
		
		// The steps list sits between funcId and the two trailing ints. Its length is read first,
		// then that many step objects.
		int num=stream.readLen();
		SList<MonopolyNewStepsActionData> list1 = steps;
		// The existing list is cleared and grown for reuse. A new SList is created only when steps
		// is null, which is the case after toRelease.
		if(list1!=null)
		{
			list1.clear();
			
			list1.ensureCapacity(num);
		}
		else
		{
			list1=steps=new SList<MonopolyNewStepsActionData>();
		}
		
		SList<MonopolyNewStepsActionData> list1__=list1;
		
		// The loop counts down only to repeat num times. Steps are appended in the order they
		// arrive, so num=3 fills indexes 0, 1 and 2.
		for(int i1=num - 1;i1>=0;--i1)
		{
			MonopolyNewStepsActionData v1;
			BaseData data1=stream.readDataFullNotNull();
			if(data1!=null)
			{
				if(data1 is MonopolyNewStepsActionData)
				{
					v1=(MonopolyNewStepsActionData)data1;
				}
				else
				{
					v1=new MonopolyNewStepsActionData();
					// A decoded object of another type is accepted only when
					// MonopolyNewStepsActionData is that type or derives from it, and it is then
					// copied with shadowCopy into a new MonopolyNewStepsActionData. Any other type
					// goes to throwTypeReadError.
					if(!(data1.GetType().IsAssignableFrom(typeof(MonopolyNewStepsActionData))))
					{
						stream.throwTypeReadError(typeof(MonopolyNewStepsActionData),data1.GetType());
					}
					v1.shadowCopy(data1);
				}
			}
			else
			{
				// A null step is still added, keeping the list length equal to the sent count.
				v1=null;
			}
			
			list1__.add(v1);
		}
		
		// dicePoints and numberOfThrows can only be read once every step object has been consumed,
		// because they follow the list in the stream.
		dicePoints=stream.readInt();
		
		numberOfThrows=stream.readInt();
		
		stream.endReadObj(_);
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
		writer.sb.Append("steps");
		writer.sb.Append(':');
		writer.sb.Append("List<MonopolyNewStepsActionData>");
		SList<MonopolyNewStepsActionData> list1 = steps;
		if(list1!=null)
		{
			int num1=list1.size();
			
			writer.sb.Append('(');
			writer.sb.Append(num1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1 < num1;++i1)
			{
				MonopolyNewStepsActionData v1=list1.get(i1);
				
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MonopolyNewStepsActionData=null");
				}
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
		writer.sb.Append("dicePoints");
		writer.sb.Append(':');
		writer.sb.Append(dicePoints);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("numberOfThrows");
		writer.sb.Append(':');
		writer.sb.Append(numberOfThrows);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		// Nulling steps detaches the list the handler received, so the next read allocates a new
		// one instead of clearing it.
		steps=null;
		dicePoints=0;
		numberOfThrows=0;
	}
	
	protected override void execute()
	{
		hme.monopolyNew.ThrowBetDiceResult(this.funcId,this.steps,this.dicePoints,this.numberOfThrows);
	}
}
