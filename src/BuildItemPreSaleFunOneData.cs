/*
 * Holds three values and a set of int indices as one record, and moves that record between the
 * binary stream, other instances of the same class, a text dump and a pool. On the stream the
 * order is passLevel, canReceiveReward, curScore, then the set as a length followed by its
 * elements. Every reader must consume exactly what the matching writer produced. The full and
 * simple forms carry the same fields, but only the full form wraps them in object markers. The set
 * is created by initDefault or by a read, and it is null after release.
 */
using ShineEngine;

/// <summary>
/// 提前预售功能1数据(每个关卡首日限定0.99大礼包)
/// </summary>
public class BuildItemPreSaleFunOneData:BaseData
{
	/// <summary>
	/// Copied into _dataID by the constructor, which lets the base type identify this class.
	/// </summary>
	public const int dataID=6279;
	
	/// <summary>
	/// 是否可领取(闯关过关配置)
	/// </summary>
	public bool canReceiveReward;
	public int curScore;
	/// <summary>
	/// Holds distinct ints, and equality treats it as a set, so element order never matters. It
	/// must be non-null when writing or copying, or nullObjError is called and no length is written
	/// for it.
	/// </summary>
	public IntSet rewardedIndexSet;
	/// <summary>
	/// 当前人物关卡
	/// </summary>
	public int passLevel;
	public BuildItemPreSaleFunOneData()
	{
		_dataID=dataID;
		
	}
	
	public override string getDataClassName()
	{
		return "BuildItemPreSaleFunOneData";
	}
	
	/// <summary>
	/// 读取字节流(完整件)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		var _startPos=stream.startReadObj();
		
		passLevel=stream.readInt();
		
		canReceiveReward=stream.readBoolean();
		
		curScore=stream.readInt();
		
		{
			// This is the count written by writeLen, and the loop below reads exactly this many
			// ints, so the set {3, 7} arrives as 2 followed by two ints.
			int len=stream.readLen();
			
			// An existing set is cleared and reused rather than replaced, so any object holding
			// the same reference, as toShadowCopy arranges, sees the new contents.
			if(rewardedIndexSet!=null)
			{
				rewardedIndexSet.clear();
				rewardedIndexSet.ensureCapacity(len);
			}
			else
			{
				rewardedIndexSet=new IntSet();
			}
			
			IntSet mRewardedIndexSet=rewardedIndexSet;
			
			// The countdown is only a loop counter, and elements are added in stream order.
			for(int i=len - 1;i >= 0;--i)
			{
				int v;
				v=stream.readInt();
				
				mRewardedIndexSet.add(v);
			}
		}
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整件)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		var _startPos=stream.startWriteObj();
		
		stream.writeInt(passLevel);
		
		stream.writeBoolean(canReceiveReward);
		
		stream.writeInt(curScore);
		
		if(rewardedIndexSet!=null)
		{
			// The count goes first so the reader knows how many ints follow.
			stream.writeLen(rewardedIndexSet.size());
			
			if(!rewardedIndexSet.isEmpty())
			{
				// Key slots equal to the free value are skipped as unused. With {3, 7} stored in a
				// larger key array, only 3 and 7 are written, which matches the count of 2.
				int free=rewardedIndexSet.getFreeValue();
				int[] keys=rewardedIndexSet.getKeys();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					
					if(k!=free)
					{
						int v=k;
						
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			// When the set is null, nothing is written for this field after curScore.
			nullObjError("rewardedIndexSet");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Uses the same field order as the full reader but reads no object markers, so it pairs
		// only with toWriteBytesSimple.
		passLevel=stream.readInt();
		
		canReceiveReward=stream.readBoolean();
		
		curScore=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(rewardedIndexSet!=null)
			{
				rewardedIndexSet.clear();
				rewardedIndexSet.ensureCapacity(len);
			}
			else
			{
				rewardedIndexSet=new IntSet();
			}
			
			IntSet mRewardedIndexSet=rewardedIndexSet;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int v;
				v=stream.readInt();
				
				mRewardedIndexSet.add(v);
			}
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(passLevel);
		
		stream.writeBoolean(canReceiveReward);
		
		stream.writeInt(curScore);
		
		if(rewardedIndexSet!=null)
		{
			stream.writeLen(rewardedIndexSet.size());
			
			if(!rewardedIndexSet.isEmpty())
			{
				int free=rewardedIndexSet.getFreeValue();
				int[] keys=rewardedIndexSet.getKeys();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					
					if(k!=free)
					{
						int v=k;
						
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("rewardedIndexSet");
		}
	}
	
	/// <summary>
	/// collect shadow copy data
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type is ignored and leaves this instance unchanged.
		if(!(data is BuildItemPreSaleFunOneData))
			return;
		
		
		BuildItemPreSaleFunOneData mData=(BuildItemPreSaleFunOneData)data;
		
		passLevel=mData.passLevel;
		
		canReceiveReward=mData.canReceiveReward;
		
		curScore=mData.curScore;
		
		// Shares the source's set instance, so later changes through either object show in both.
		rewardedIndexSet=mData.rewardedIndexSet;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BuildItemPreSaleFunOneData))
			return;
		
		
		BuildItemPreSaleFunOneData mData=(BuildItemPreSaleFunOneData)data;
		
		passLevel=mData.passLevel;
		
		canReceiveReward=mData.canReceiveReward;
		
		curScore=mData.curScore;
		
		// Copies element by element into this object's own set, so unlike toShadowCopy the two
		// sets stay independent afterwards.
		if(mData.rewardedIndexSet!=null)
		{
			if(rewardedIndexSet!=null)
			{
				rewardedIndexSet.clear();
				rewardedIndexSet.ensureCapacity(mData.rewardedIndexSet.size());
			}
			else
			{
				rewardedIndexSet=new IntSet();
			}
			
			IntSet mRewardedIndexSet=rewardedIndexSet;
			
			if(!mData.rewardedIndexSet.isEmpty())
			{
				int free2=mData.rewardedIndexSet.getFreeValue();
				int[] keys2=mData.rewardedIndexSet.getKeys();
				
				for(int i=keys2.Length - 1;i >= 0;--i)
				{
					int k2=keys2[i];
					
					if(k2!=free2)
					{
						int v=k2;
						
						mRewardedIndexSet.add(v);
					}
				}
			}
		}
		else
		{
			// Mirrors a null source set and reports it through nullObjError.
			rewardedIndexSet=null;
			nullObjError("rewardedIndexSet");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be this class. The first differing
		// field ends the comparison.
		BuildItemPreSaleFunOneData mData=(BuildItemPreSaleFunOneData)data;
		
		if(passLevel!=mData.passLevel)
			return false;
		
		if(canReceiveReward!=mData.canReceiveReward)
			return false;
		
		if(curScore!=mData.curScore)
			return false;
		
		if(mData.rewardedIndexSet!=null)
		{
			if(rewardedIndexSet==null)
				return false;
			
			// Equal sizes, plus every element of this set being found in the other, mean both sets
			// hold the same elements.
			if(rewardedIndexSet.size()!=mData.rewardedIndexSet.size())
				return false;
			
			IntSet set=mData.rewardedIndexSet;
			
			if(!rewardedIndexSet.isEmpty())
			{
				int free=rewardedIndexSet.getFreeValue();
				int[] keys=rewardedIndexSet.getKeys();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					
					if(k!=free)
					{
						if(!set.contains(k))
							return false;
					}
				}
			}
		}
		else
		{
			if(rewardedIndexSet!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("passLevel");
		writer.sb.Append(':');
		writer.sb.Append(passLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("canReceiveReward");
		writer.sb.Append(':');
		writer.sb.Append(canReceiveReward);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardedIndexSet");
		
		writer.sb.Append(':');
		// Produces "rewardedIndexSet:Set<int>(2)" followed by one element per line between braces,
		// or "rewardedIndexSet:Set<int>=null".
		writer.sb.Append("Set<int>");
		if(rewardedIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rewardedIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!rewardedIndexSet.isEmpty())
			{
				int free=rewardedIndexSet.getFreeValue();
				int[] keys=rewardedIndexSet.getKeys();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					
					if(k!=free)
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
	
	public override void initDefault()
	{
		// Gives a fresh empty set so the writers do not reach nullObjError.
		rewardedIndexSet=new IntSet();
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		passLevel=0;
		
		canReceiveReward=false;
		
		curScore=0;
		
		// After release the set stays null until initDefault or a read creates one.
		rewardedIndexSet=null;
	}
}
