/*
 * Holds a score and a set of ints, and carries them through the BaseData hooks: byte-stream read
 * and write in a bracketed full form and a bare simple form, shallow and deep copy, equality, text
 * output and pool release. Each read method takes the fields in the order its matching write emits
 * them: the score, then a length, then that many ints. initDefault and both read methods create
 * the set when it is null, and toRelease sets it back to null, so a pooled instance must get a set
 * again before it is used.
 */
using ShineEngine;

/// <summary>
/// 汇报PVE关卡道具1数据(自动复制ProtoGen工具的代码)
/// </summary>
public class PVESubmitPropOneData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6201;
	
	/// <summary>
	/// 已领取集合
	/// </summary>
	public IntSet receiveSets;
	/// <summary>
	/// 积分
	/// </summary>
	public int score;
	
	public PVESubmitPropOneData()
	{
		// Stamps the class constant into the inherited _dataID field.
		_dataID=dataID;
	}

	public override string getDataClassName()
	{ return "PVESubmitPropOneData"; }

	///(读出ByteStream) 完整版
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is handed back to endReadObj once all fields are read;
		// toReadBytesSimple has no such bracket.
		int _off_=stream.startReadObj();
		score=stream.readInt();
		int receiveSetsLen=stream.readLen();
		
		// An existing set is cleared and reused, so a read fully replaces earlier contents.
		if(receiveSets!=null)
		{
			receiveSets.clear();
			receiveSets.ensureCapacity(receiveSetsLen);
		}
		else
		{
			receiveSets=new IntSet();
		}
		
		IntSet mreceiveSets=this.receiveSets;
		
		// The count-down only fixes how many ints are read: with length 3, k takes 2, 1 and 0,
		// giving three readInt calls. Order does not matter because the values go into a set.
		for(int kreceiveSets=receiveSetsLen-1;kreceiveSets>=0;--kreceiveSets)
		{
			int vreceiveSets;vreceiveSets=stream.readInt();
			mreceiveSets.add(vreceiveSets);
		}
		
		stream.endReadObj(_off_);
	}
	
	///(写到ByteStream) 完整版
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		stream.writeInt(score);
		
		if(receiveSets!=null)
		{
			stream.writeLen(receiveSets.size());
			
			if(!receiveSets.isEmpty())
			{
				// Key slots equal to the set's free value are skipped, so only stored values are
				// written. The count above comes from size(), not from the length of the slot
				// array.
				int mFreeValuereceiveSets=receiveSets.getFreeValue();
				int[] keyreceiveSets=receiveSets.getKeys();
				
				for(int kreceiveSets=keyreceiveSets.Length-1;kreceiveSets>=0;--kreceiveSets)
				{
					int keyvreceiveSets=keyreceiveSets[kreceiveSets];
					
					if(keyvreceiveSets!=mFreeValuereceiveSets)
					{
						int vreceiveSets=keyvreceiveSets;
						stream.writeInt(vreceiveSets);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveSets");
		}
		stream.endWriteObj(_off_);
	}
	
	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		score=stream.readInt();
		int receiveSetsLen=stream.readLen();
		
		if(receiveSets!=null)
		{
			receiveSets.clear();
			receiveSets.ensureCapacity(receiveSetsLen);
		}
		else
		{
			receiveSets=new IntSet();
		}
		
		IntSet mreceiveSets=this.receiveSets;
		
		for(int kreceiveSets=receiveSetsLen-1;kreceiveSets>=0;--kreceiveSets)
		{
			int vreceiveSets;vreceiveSets=stream.readInt();
			mreceiveSets.add(vreceiveSets);
		}
	}
	
	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(score);
		
		if(receiveSets!=null)
		{
			stream.writeLen(receiveSets.size());
			
			if(!receiveSets.isEmpty())
			{
				int mFreeValuereceiveSets=receiveSets.getFreeValue();
				int[] keyreceiveSets=receiveSets.getKeys();
				
				for(int kreceiveSets=keyreceiveSets.Length-1;kreceiveSets>=0;--kreceiveSets)
				{
					int keyvreceiveSets=keyreceiveSets[kreceiveSets];
					
					if(keyvreceiveSets!=mFreeValuereceiveSets)
					{
						int vreceiveSets=keyvreceiveSets;
						stream.writeInt(vreceiveSets);
					}
				}
			}
		}
		else
		{
			nullObjError("receiveSets");
		}
	}
	
	///<summary>
	///复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored without error, and this object is left unchanged.
		if(!(data is PVESubmitPropOneData))
			return;
		
		PVESubmitPropOneData dataT=(PVESubmitPropOneData)data;
		
		score=dataT.score;
		// The shallow copy shares the same IntSet instance, so later changes made through either
		// object show in both.
		receiveSets=dataT.receiveSets;
	}
	
	///<summary>
	///复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is PVESubmitPropOneData))
			return;
		
		PVESubmitPropOneData dataT=(PVESubmitPropOneData)data;
		
		score=dataT.score;
		
		// The deep copy gives this object its own set holding the same values. A null source set
		// leaves this one null, after nullObjError is called.
		if(dataT.receiveSets!=null)
		{
			if(receiveSets!=null)
			{
				receiveSets.clear();
				receiveSets.ensureCapacity(dataT.receiveSets.size());
			}
			else
			{
				receiveSets=new IntSet();
			}
			
			IntSet okreceiveSets=dataT.receiveSets;
			IntSet kreceiveSets=this.receiveSets;
			
			if(!okreceiveSets.isEmpty())
			{
				int mFreeValuereceiveSets=okreceiveSets.getFreeValue();
				int[] keyreceiveSets=okreceiveSets.getKeys();
				
				for(int kvreceiveSets=keyreceiveSets.Length-1;kvreceiveSets>=0;--kvreceiveSets)
				{
					int keyreceiveSetsV=keyreceiveSets[kvreceiveSets];
					
					if(keyreceiveSetsV!=mFreeValuereceiveSets)
					{
						int receiveSetsV=keyreceiveSetsV;
						kreceiveSets.add(receiveSetsV);
					}
				}
			}
			
		}
		else
		{
			receiveSets=null;
			nullObjError("receiveSets");
		}
		
	}
	
	///<summary>
	///是否数据相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check before the cast, so callers pass a PVESubmitPropOneData.
		PVESubmitPropOneData mdata=(PVESubmitPropOneData)data;
		
		if(score!=mdata.score)
			return false;
		
		if(mdata.receiveSets!=null)
		{
			if(receiveSets==null)
				return false;
			// Equal sizes, plus every value here being contained in the other set, mean both sets
			// hold the same values whatever their slot order. For example, {1,2} and {2,1} compare
			// equal.
			if(receiveSets.size()!=mdata.receiveSets.size())
				return false;
			
			IntSet moreceiveSets=mdata.receiveSets;
			
			if(!receiveSets.isEmpty())
			{
				int mFreeValuereceiveSets=receiveSets.getFreeValue();
				int[] keyreceiveSets=receiveSets.getKeys();
				
				for(int kreceiveSets=keyreceiveSets.Length-1;kreceiveSets>=0;--kreceiveSets)
				{
					int keyvreceiveSets=keyreceiveSets[kreceiveSets];
					
					if(keyvreceiveSets!=mFreeValuereceiveSets)
					{
						if(!moreceiveSets.contains(keyvreceiveSets))
							return false;
					}
				}
			}
			
		}
		else if(receiveSets!=null)
			return false;
		
		return true;
	}
	
	///<summary>
	///转换成字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("receiveSets");
		writer.sb.Append(':');
		// Output looks like receiveSets:Set<int>(2), followed by a braced block with one value per
		// tabbed line; a null set gives receiveSets:Set<int>=null instead.
		writer.sb.Append("Set<int>");
		
		if(receiveSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(receiveSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!receiveSets.isEmpty())
			{
				int mFreeValuereceiveSets=receiveSets.getFreeValue();
				int[] keyreceiveSets=receiveSets.getKeys();
				
				for(int kreceiveSets=keyreceiveSets.Length-1;kreceiveSets>=0;--kreceiveSets)
				{
					int keyvreceiveSets=keyreceiveSets[kreceiveSets];
					
					if(keyvreceiveSets!=mFreeValuereceiveSets)
					{
						writer.writeTabs();
						writer.sb.Append(keyvreceiveSets);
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
	
	///(重置默认值)
	public override void initDefault()
	{
		receiveSets=new IntSet();
	}
	
	///<summary>
	///清空回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Release drops the set reference rather than clearing the set, so a set shared through a
		// shallow copy keeps its values.
		score=0;
		receiveSets=null;
	}
}
