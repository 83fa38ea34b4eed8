/*
 * Holds one level record of a forest adventure: config, level and reward ids, a monster flag and a
 * list of fail-gift entries. It has matching read and write pairs for a framed full format and an
 * unframed simple format. Readers and writers handle the fields in one fixed order (configId,
 * levelId, isMonster, rewardId, then a length-prefixed list), so a change to one side needs the
 * same change on the other. Copying comes in two depths: toShadowCopy shares the source list,
 * while toCopy clones each element. initDefault gives a pooled object an empty list, and toRelease
 * drops every value again.
 */
using ShineEngine;

public class ForestAdventureLevelData:BaseData
{
	///<summary>
	/// 配置id
	///</summary>
	public int configId;
	
	/// <summary>
	/// Type number for this data class; the constructor assigns the same value to _dataID, so the
	/// two must stay equal.
	/// </summary>
	public const int dataID=6437;
	
	public int levelId;
	///<summary>
	/// 是否怪物
	///</summary>
	public bool isMonster;
	///<summary>
	/// 奖励id
	///</summary>
	public int rewardId;
	///<summary>
	/// 失败礼包
	///</summary>
	public SList<ForestAdventureFailGiftData> failGiftList;
	
	public ForestAdventureLevelData()
	{
		_dataID=6437;
	}
	
	public override string getDataClassName()
	{
		return "ForestAdventureLevelData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The position returned here is handed back to endReadObj at the end, pairing with
		// startWriteObj and endWriteObj in toWriteBytesFull.
		int _lastPos=stream.startReadObj();
		configId=stream.readInt();
		levelId=stream.readInt();
		isMonster=stream.readBoolean();
		rewardId=stream.readInt();
		int len=stream.readLen();
		
		// An existing list is emptied and reused rather than replaced, so any holder of this list
		// instance sees the newly read contents.
		if(failGiftList!=null)
		{
			failGiftList.clear();
			failGiftList.ensureCapacity(len);
		}
		else
		{
			failGiftList=new SList<ForestAdventureFailGiftData>();
		}
		
		SList<ForestAdventureFailGiftData> failGiftListT=failGiftList;
		
		// The counter only bounds the loop and is never used as an index; items are appended in
		// stream order, so a list written as A,B,C reads back as A,B,C.
		for(int i=len-1;i>=0;--i)
		{
			ForestAdventureFailGiftData failGiftListV;
			BaseData failGiftListV1=stream.readDataFullNotNull();
			
			if(failGiftListV1!=null)
			{
				// When the decoded object is not this element type, a fresh element is built and
				// the decoded object's fields are copied in with shadowCopy. Before that copy, the
				// stream's type error is raised if the decoded type is not a base of the element
				// type.
				if(failGiftListV1 is ForestAdventureFailGiftData)
				{
					failGiftListV=(ForestAdventureFailGiftData)failGiftListV1;
				}
				else
				{
					failGiftListV=new ForestAdventureFailGiftData();
					
					if(!failGiftListV1.GetType().IsAssignableFrom(typeof(ForestAdventureFailGiftData)))
					{
						stream.throwTypeReadError(typeof(ForestAdventureFailGiftData),failGiftListV1.GetType());
					}
					
					failGiftListV.shadowCopy(failGiftListV1);
				}
			}
			else
			{
				failGiftListV=null;
			}
			
			failGiftListT.add(failGiftListV);
		}
		
		stream.endReadObj(_lastPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _lastPos=stream.startWriteObj();
		
		stream.writeInt(this.configId);
		
		stream.writeInt(this.levelId);
		
		stream.writeBoolean(this.isMonster);
		
		stream.writeInt(this.rewardId);
		
		// The length is written before any element so the reader can size its list; an empty list
		// writes only a length of 0.
		if(failGiftList!=null)
		{
			SList<ForestAdventureFailGiftData> failGiftListT=this.failGiftList;
			stream.writeLen(failGiftListT.size());
			
			if(!failGiftListT.isEmpty())
			{
				ForestAdventureFailGiftData[] failGiftListTV=failGiftListT.getValues();
				
				for(int i=0,len=failGiftListT.length();i<len;++i)
				{
					ForestAdventureFailGiftData failGiftListTV1=failGiftListTV[i];
					
					if(failGiftListTV1!=null)
					{
						stream.writeDataFullNotNull(failGiftListTV1);
					}
					else
					{
						nullObjError("failGiftListV");
					}
				}
			}
		}
		else
		{
			nullObjError("failGiftList");
		}
		
		stream.endWriteObj(_lastPos);
	}
	
	/// <summary>
	/// Simple format: the same field order as the full reader, but without the
	/// startReadObj/endReadObj framing. Each element is cast straight to
	/// ForestAdventureFailGiftData instead of being converted.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		configId=stream.readInt();
		
		levelId=stream.readInt();
		
		isMonster=stream.readBoolean();
		
		rewardId=stream.readInt();
		
		int len=stream.readLen();
		
		if(failGiftList!=null)
		{
			failGiftList.clear();
			failGiftList.ensureCapacity(len);
		}
		else
		{
			failGiftList=new SList<ForestAdventureFailGiftData>();
		}
		
		SList<ForestAdventureFailGiftData> failGiftListT=failGiftList;
		
		for(int i=len-1;i>=0;--i)
		{
			ForestAdventureFailGiftData failGiftListV=(ForestAdventureFailGiftData)stream.readDataSimpleNotNull();
			
			failGiftListT.add(failGiftListV);
		}
	}
	
	/// <summary>
	/// Writes the same fields as toWriteBytesFull, in the same order, minus the object framing;
	/// elements use the simple encoding, so the output pairs only with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.configId);
		
		stream.writeInt(this.levelId);
		
		stream.writeBoolean(this.isMonster);
		
		stream.writeInt(this.rewardId);
		
		if(failGiftList!=null)
		{
			SList<ForestAdventureFailGiftData> failGiftListT=this.failGiftList;
			stream.writeLen(failGiftListT.size());
			
			if(!failGiftListT.isEmpty())
			{
				ForestAdventureFailGiftData[] failGiftListTV=failGiftListT.getValues();
				
				for(int i=0,len=failGiftListT.length();i<len;++i)
				{
					ForestAdventureFailGiftData failGiftListTV1=failGiftListTV[i];
					
					if(failGiftListTV1!=null)
					{
						stream.writeDataSimpleNotNull(failGiftListTV1);
					}
					else
					{
						nullObjError("failGiftListV");
					}
				}
			}
		}
		else
		{
			nullObjError("failGiftList");
		}
	}
	
	/// <summary>
	/// Copies the scalar fields and takes the source's list instance itself, so later changes to
	/// that list's contents show through both objects. A source of any other type leaves this
	/// object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ForestAdventureLevelData))
			return;
		
		ForestAdventureLevelData mData=(ForestAdventureLevelData)data;
		
		this.configId=mData.configId;
		
		this.levelId=mData.levelId;
		
		this.isMonster=mData.isMonster;
		
		this.rewardId=mData.rewardId;
		
		this.failGiftList=mData.failGiftList;
	}
	
	/// <summary>
	/// Deep variant: the existing list is cleared and refilled with clone() of each source element,
	/// so the two objects share no elements afterward. A null source list sets this list to null.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ForestAdventureLevelData))
			return;
		
		ForestAdventureLevelData mData=(ForestAdventureLevelData)data;
		
		this.configId=mData.configId;
		
		this.levelId=mData.levelId;
		
		this.isMonster=mData.isMonster;
		
		this.rewardId=mData.rewardId;
		
		if(mData.failGiftList!=null)
		{
			if(failGiftList!=null)
			{
				failGiftList.clear();
				failGiftList.ensureCapacity(mData.failGiftList.size());
			}
			else
			{
				failGiftList=new SList<ForestAdventureFailGiftData>();
			}
			
			SList<ForestAdventureFailGiftData> failGiftListT=this.failGiftList;
			
			if(!mData.failGiftList.isEmpty())
			{
				ForestAdventureFailGiftData[] failGiftListTS=mData.failGiftList.getValues();
				
				for(int i=0,len=mData.failGiftList.length();i<len;++i)
				{
					ForestAdventureFailGiftData failGiftListT1=failGiftListTS[i];
					ForestAdventureFailGiftData failGiftListU;
					
					if(failGiftListT1!=null)
					{
						failGiftListU=(ForestAdventureFailGiftData)failGiftListT1.clone();
					}
					else
					{
						failGiftListU=null;
						nullObjError("failGiftListU");
					}
					
					failGiftListT.add(failGiftListU);
				}
			}
		}
		else
		{
			this.failGiftList=null;
			nullObjError("failGiftList");
		}
	}
	
	/// <summary>
	/// Casts data directly, so it must be a ForestAdventureLevelData. The lists match only when
	/// both are null, or when both have the same size and equal elements at each index, with a null
	/// element matching only another null.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		ForestAdventureLevelData mData=(ForestAdventureLevelData)data;
		
		if(configId!=mData.configId)
			return false;
		
		if(levelId!=mData.levelId)
			return false;
		
		if(isMonster!=mData.isMonster)
			return false;
		
		if(rewardId!=mData.rewardId)
			return false;
		
		if(mData.failGiftList!=null)
		{
			if(failGiftList==null)
				return false;
			
			if(failGiftList.size()!=mData.failGiftList.size())
				return false;
			
			SList<ForestAdventureFailGiftData> failGiftListT=this.failGiftList;
			SList<ForestAdventureFailGiftData> failGiftListO=mData.failGiftList;
			
			for(int i=failGiftListT.size() - 1;i>=0;--i)
			{
				ForestAdventureFailGiftData failGiftListV=failGiftListT.get(i);
				ForestAdventureFailGiftData failGiftListO1=failGiftListO.get(i);
				
				if(failGiftListO1!=null)
				{
					if(failGiftListV==null)
						return false;
					
					if(!failGiftListV.dataEquals(failGiftListO1))
						return false;
				}
				else
				{
					if(failGiftListV!=null)
						return false;
				}
			}
		}
		else
		{
			if(failGiftList!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Emits one "name:value" line per scalar field. The list prints as its type name and its count
	/// in parentheses, followed by "index:" entries inside braces, or as "=null" when it is absent.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("configId");writer.sb.Append(':');writer.sb.Append(this.configId);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("levelId");writer.sb.Append(':');writer.sb.Append(this.levelId);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("isMonster");writer.sb.Append(':');writer.sb.Append(this.isMonster);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("rewardId");writer.sb.Append(':');writer.sb.Append(this.rewardId);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("failGiftList");writer.sb.Append(':');writer.sb.Append("List<ForestAdventureFailGiftData>");
		
		if(this.failGiftList!=null)
		{
			SList<ForestAdventureFailGiftData> failGiftListT=this.failGiftList;
			int failGiftListTL=failGiftListT.size();
			
			writer.sb.Append('(');writer.sb.Append(failGiftListTL);writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<failGiftListTL;++i)
			{
				ForestAdventureFailGiftData failGiftListTV=failGiftListT.get(i);
				
				writer.writeTabs();writer.sb.Append(i);writer.sb.Append(':');
				
				if(failGiftListTV!=null)
				{
					failGiftListTV.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ForestAdventureFailGiftData=null");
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
	}
	
	/// <summary>
	/// A fresh object gets an empty list, so the writers take their non-null branch.
	/// </summary>
	public override void initDefault()
	{
		failGiftList=new SList<ForestAdventureFailGiftData>();
	}
	
	/// <summary>
	/// Resets each scalar to its default and drops the list reference without clearing the list,
	/// since after toShadowCopy another object may hold that same list.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.configId=0;
		
		this.levelId=0;
		
		this.isMonster=false;
		
		this.rewardId=0;
		
		this.failGiftList=null;
	}
}
