/** 钓鱼数据 */
public class FishingData:ShineEngine.BaseData
{
	/** 转化数 */
	public int convertNum;

	/** 得分 */
	public int score;

	/** 阶段奖励数组(int) */
	public ShineEngine.IntSet stageRewards;

	/** 收藏(int) */
	public ShineEngine.IntSet collection;

	/** 购买过的礼包(int) */
	public ShineEngine.IntSet buyGiftPack;

	/** 收藏奖励数组(int) */
	public ShineEngine.IntSet collectionRewards;

	/** 累计钓鱼数 */
	public int fishingNum;
	
	/// <summary>
	/// Type identifier for this class; the constructor stores it into the inherited _dataID.
	/// </summary>
	public const int dataID=6464;

	public FishingData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName(){return "FishingData";}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(ShineEngine.BytesReadStream stream)
	{
		// Stream layout is convertNum, score, then four sets (stageRewards, collection,
		// buyGiftPack, collectionRewards), each as a length followed by that many ints, then
		// fishingNum; every read and write method keeps this sequence.
		int _off_=stream.startReadObj();

		convertNum=stream.readInt();
		score=stream.readInt();

		int len;
		
		// An existing set is cleared, grown to the incoming length and reused, and only a null
		// field gets a new IntSet, so a read replaces the contents in place. With len 0 the loop
		// does not run and the set ends up empty.
		len=stream.readLen();
		if(stageRewards!=null)
		{
			stageRewards.clear();
			stageRewards.ensureCapacity(len);
		}
		else
		{
			stageRewards=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet stageRewards_set=stageRewards;
		
		// Counting down from len-1 only sets how many ints are consumed, because element order
		// does not matter in a set: for len 3 the loop runs at 2, 1 and 0 and adds three values.
		for(int stageRewards_i=len-1;stageRewards_i>=0;--stageRewards_i)
		{
			int v;
			
			v=stream.readInt();
			
			stageRewards_set.add(v);
		}
		
		// The remaining three sets are read with the same clear-or-create-then-fill pattern.
		len=stream.readLen();
		if(collection!=null)
		{
			collection.clear();
			collection.ensureCapacity(len);
		}
		else
		{
			collection=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet collection_set=collection;
		
		for(int collection_i=len-1;collection_i>=0;--collection_i)
		{
			int v;
			
			v=stream.readInt();
			
			collection_set.add(v);
		}
		
		len=stream.readLen();
		if(buyGiftPack!=null)
		{
			buyGiftPack.clear();
			buyGiftPack.ensureCapacity(len);
		}
		else
		{
			buyGiftPack=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet buyGiftPack_set=buyGiftPack;
		
		for(int buyGiftPack_i=len-1;buyGiftPack_i>=0;--buyGiftPack_i)
		{
			int v;
			
			v=stream.readInt();
			
			buyGiftPack_set.add(v);
		}
		
		len=stream.readLen();
		if(collectionRewards!=null)
		{
			collectionRewards.clear();
			collectionRewards.ensureCapacity(len);
		}
		else
		{
			collectionRewards=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet collectionRewards_set=collectionRewards;
		
		for(int collectionRewards_i=len-1;collectionRewards_i>=0;--collectionRewards_i)
		{
			int v;
			
			v=stream.readInt();
			
			collectionRewards_set.add(v);
		}
		// fishingNum comes after all four sets, so any change to how a set is encoded shifts where
		// this int is read from.
		fishingNum=stream.readInt();

		stream.endReadObj(_off_);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();

		stream.writeInt(convertNum);
		stream.writeInt(score);

		if(stageRewards!=null)
		{
			// The element count goes out before the elements so the reader knows how many ints to
			// consume.
			stream.writeLen(stageRewards.size());
			
			if(!stageRewards.isEmpty())
			{
				// getKeys exposes the backing array, and slots equal to getFreeValue() are empty
				// and skipped, so only stored elements reach the stream. Example: keys [7, free,
				// 3, free] in a set of size 2 write length 2, then 3, then 7, because the walk
				// starts at the end of the array.
				int _freeVal=stageRewards.getFreeValue();
				int[] _keys=stageRewards.getKeys();
				
				for(int stageRewards_i=_keys.Length-1;stageRewards_i>=0;--stageRewards_i)
				{
					int v=_keys[stageRewards_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			// A null set writes neither a length nor any elements; it is reported through
			// nullObjError instead.
			nullObjError("stageRewards");
		}
		if(collection!=null)
		{
			stream.writeLen(collection.size());
			
			if(!collection.isEmpty())
			{
				int _freeVal=collection.getFreeValue();
				int[] _keys=collection.getKeys();
				
				for(int collection_i=_keys.Length-1;collection_i>=0;--collection_i)
				{
					int v=_keys[collection_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("collection");
		}
		if(buyGiftPack!=null)
		{
			stream.writeLen(buyGiftPack.size());
			
			if(!buyGiftPack.isEmpty())
			{
				int _freeVal=buyGiftPack.getFreeValue();
				int[] _keys=buyGiftPack.getKeys();
				
				for(int buyGiftPack_i=_keys.Length-1;buyGiftPack_i>=0;--buyGiftPack_i)
				{
					int v=_keys[buyGiftPack_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("buyGiftPack");
		}
		if(collectionRewards!=null)
		{
			stream.writeLen(collectionRewards.size());
			
			if(!collectionRewards.isEmpty())
			{
				int _freeVal=collectionRewards.getFreeValue();
				int[] _keys=collectionRewards.getKeys();
				
				for(int collectionRewards_i=_keys.Length-1;collectionRewards_i>=0;--collectionRewards_i)
				{
					int v=_keys[collectionRewards_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("collectionRewards");
		}
		// Written last, after the four sets, matching the read order.
		stream.writeInt(fishingNum);

		stream.endWriteObj(_off_);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(ShineEngine.BytesReadStream stream)
	{
		// Same field order and set handling as toReadBytesFull, without the
		// startReadObj/endReadObj wrapper.
		convertNum=stream.readInt();
		score=stream.readInt();

		int len;
		
		len=stream.readLen();
		if(stageRewards!=null)
		{
			stageRewards.clear();
			stageRewards.ensureCapacity(len);
		}
		else
		{
			stageRewards=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet stageRewards_set=stageRewards;
		
		for(int stageRewards_i=len-1;stageRewards_i>=0;--stageRewards_i)
		{
			int v;
			
			v=stream.readInt();
			
			stageRewards_set.add(v);
		}
		
		len=stream.readLen();
		if(collection!=null)
		{
			collection.clear();
			collection.ensureCapacity(len);
		}
		else
		{
			collection=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet collection_set=collection;
		
		for(int collection_i=len-1;collection_i>=0;--collection_i)
		{
			int v;
			
			v=stream.readInt();
			
			collection_set.add(v);
		}
		
		len=stream.readLen();
		if(buyGiftPack!=null)
		{
			buyGiftPack.clear();
			buyGiftPack.ensureCapacity(len);
		}
		else
		{
			buyGiftPack=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet buyGiftPack_set=buyGiftPack;
		
		for(int buyGiftPack_i=len-1;buyGiftPack_i>=0;--buyGiftPack_i)
		{
			int v;
			
			v=stream.readInt();
			
			buyGiftPack_set.add(v);
		}
		
		len=stream.readLen();
		if(collectionRewards!=null)
		{
			collectionRewards.clear();
			collectionRewards.ensureCapacity(len);
		}
		else
		{
			collectionRewards=new ShineEngine.IntSet();
		}
		ShineEngine.IntSet collectionRewards_set=collectionRewards;
		
		for(int collectionRewards_i=len-1;collectionRewards_i>=0;--collectionRewards_i)
		{
			int v;
			
			v=stream.readInt();
			
			collectionRewards_set.add(v);
		}
		fishingNum=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(ShineEngine.BytesWriteStream stream)
	{
		// Produces the same field sequence as toWriteBytesFull, minus the object wrapper.
		stream.writeInt(convertNum);
		stream.writeInt(score);

		if(stageRewards!=null)
		{
			stream.writeLen(stageRewards.size());
			
			if(!stageRewards.isEmpty())
			{
				int _freeVal=stageRewards.getFreeValue();
				int[] _keys=stageRewards.getKeys();
				
				for(int stageRewards_i=_keys.Length-1;stageRewards_i>=0;--stageRewards_i)
				{
					int v=_keys[stageRewards_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("stageRewards");
		}
		if(collection!=null)
		{
			stream.writeLen(collection.size());
			
			if(!collection.isEmpty())
			{
				int _freeVal=collection.getFreeValue();
				int[] _keys=collection.getKeys();
				
				for(int collection_i=_keys.Length-1;collection_i>=0;--collection_i)
				{
					int v=_keys[collection_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("collection");
		}
		if(buyGiftPack!=null)
		{
			stream.writeLen(buyGiftPack.size());
			
			if(!buyGiftPack.isEmpty())
			{
				int _freeVal=buyGiftPack.getFreeValue();
				int[] _keys=buyGiftPack.getKeys();
				
				for(int buyGiftPack_i=_keys.Length-1;buyGiftPack_i>=0;--buyGiftPack_i)
				{
					int v=_keys[buyGiftPack_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("buyGiftPack");
		}
		if(collectionRewards!=null)
		{
			stream.writeLen(collectionRewards.size());
			
			if(!collectionRewards.isEmpty())
			{
				int _freeVal=collectionRewards.getFreeValue();
				int[] _keys=collectionRewards.getKeys();
				
				for(int collectionRewards_i=_keys.Length-1;collectionRewards_i>=0;--collectionRewards_i)
				{
					int v=_keys[collectionRewards_i];
					
					if(v!=_freeVal)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("collectionRewards");
		}
		stream.writeInt(fishingNum);
	}

	/** 复制(潜拷贝)(参数不可为空) */
	protected override void toShadowCopy(ShineEngine.BaseData data)
	{
		if(!(data is FishingData))
			return;
		
		FishingData mData=(FishingData)data;
		
		convertNum=mData.convertNum;
		score=mData.score;
		// The four sets are assigned by reference, so after a shallow copy both objects share the
		// same IntSet instances and a change through one is seen by the other.
		stageRewards=mData.stageRewards;
		collection=mData.collection;
		buyGiftPack=mData.buyGiftPack;
		collectionRewards=mData.collectionRewards;
		fishingNum=mData.fishingNum;
	}

	/** 复制(深拷贝)(参数不可为空) */
	protected override void toCopy(ShineEngine.BaseData data)
	{
		if(!(data is FishingData))
			return;
		
		FishingData mData=(FishingData)data;
		
		convertNum=mData.convertNum;
		score=mData.score;
		// The deep copy rebuilds each set: an existing own set is cleared and resized to the
		// source size, otherwise a new one is made, and every non-free key of the source is added.
		// The source set is only read.
		if(mData.stageRewards!=null)
		{
			if(stageRewards!=null)
			{
				stageRewards.clear();
				stageRewards.ensureCapacity(mData.stageRewards.size());
			}
			else
			{
				stageRewards=new ShineEngine.IntSet();
			}
			ShineEngine.IntSet stageRewards_set=stageRewards;
			
			// An empty source skips the key walk and leaves the cleared target empty.
			if(!mData.stageRewards.isEmpty())
			{
				int _freeVal=mData.stageRewards.getFreeValue();
				int[] _keys=mData.stageRewards.getKeys();
				
				for(int stageRewards_i=_keys.Length-1;stageRewards_i>=0;--stageRewards_i)
				{
					int v=_keys[stageRewards_i];
					
					if(v!=_freeVal)
					{
						int vv=v;
						
						stageRewards_set.add(vv);
					}
				}
			}
		}
		else
		{
			// When the source set is null, this set also becomes null and nullObjError is called.
			stageRewards=null;
			nullObjError("stageRewards");
		}
		if(mData.collection!=null)
		{
			if(collection!=null)
			{
				collection.clear();
				collection.ensureCapacity(mData.collection.size());
			}
			else
			{
				collection=new ShineEngine.IntSet();
			}
			ShineEngine.IntSet collection_set=collection;
			
			if(!mData.collection.isEmpty())
			{
				int _freeVal=mData.collection.getFreeValue();
				int[] _keys=mData.collection.getKeys();
				
				for(int collection_i=_keys.Length-1;collection_i>=0;--collection_i)
				{
					int v=_keys[collection_i];
					
					if(v!=_freeVal)
					{
						int vv=v;
						
						collection_set.add(vv);
					}
				}
			}
		}
		else
		{
			collection=null;
			nullObjError("collection");
		}
		if(mData.buyGiftPack!=null)
		{
			if(buyGiftPack!=null)
			{
				buyGiftPack.clear();
				buyGiftPack.ensureCapacity(mData.buyGiftPack.size());
			}
			else
			{
				buyGiftPack=new ShineEngine.IntSet();
			}
			ShineEngine.IntSet buyGiftPack_set=buyGiftPack;
			
			if(!mData.buyGiftPack.isEmpty())
			{
				int _freeVal=mData.buyGiftPack.getFreeValue();
				int[] _keys=mData.buyGiftPack.getKeys();
				
				for(int buyGiftPack_i=_keys.Length-1;buyGiftPack_i>=0;--buyGiftPack_i)
				{
					int v=_keys[buyGiftPack_i];
					
					if(v!=_freeVal)
					{
						int vv=v;
						
						buyGiftPack_set.add(vv);
					}
				}
			}
		}
		else
		{
			buyGiftPack=null;
			nullObjError("buyGiftPack");
		}
		if(mData.collectionRewards!=null)
		{
			if(collectionRewards!=null)
			{
				collectionRewards.clear();
				collectionRewards.ensureCapacity(mData.collectionRewards.size());
			}
			else
			{
				collectionRewards=new ShineEngine.IntSet();
			}
			ShineEngine.IntSet collectionRewards_set=collectionRewards;
			
			if(!mData.collectionRewards.isEmpty())
			{
				int _freeVal=mData.collectionRewards.getFreeValue();
				int[] _keys=mData.collectionRewards.getKeys();
				
				for(int collectionRewards_i=_keys.Length-1;collectionRewards_i>=0;--collectionRewards_i)
				{
					int v=_keys[collectionRewards_i];
					
					if(v!=_freeVal)
					{
						int vv=v;
						
						collectionRewards_set.add(vv);
					}
				}
			}
		}
		else
		{
			collectionRewards=null;
			nullObjError("collectionRewards");
		}
		fishingNum=mData.fishingNum;
	}

	/** 该类型数据与自身类型数据做比较，返回是否相等(参数不可为空，类型需要一致) */
	protected override bool toDataEquals(ShineEngine.BaseData data)
	{
		// The cast is unchecked, so a different type passed in fails here rather than returning
		// false.
		FishingData mData=(FishingData)data;

		// The scalars are checked first, and the first mismatch returns false.
		if(this.convertNum!=mData.convertNum)
		{
			return false;
		}
		
		if(this.score!=mData.score)
		{
			return false;
		}
		
		// Two sets count as equal when both are null, or when both are non-null, have the same
		// size, and every element of this set is found in the other. Equal size plus containment
		// rules out extra elements on either side: {1,2} against {1,3} fails when 2 is looked up.
		if(mData.stageRewards!=null)
		{
			if(stageRewards==null)
			{
				return false;
			}
			
			// The size mismatch is caught before any element lookups are made.
			if(stageRewards.size()!=mData.stageRewards.size())
			{
				return false;
			}
			
			// The other object's set serves as the lookup target while this set's backing keys are
			// walked.
			ShineEngine.IntSet stageRewards_guide=mData.stageRewards;
			
			if(!stageRewards.isEmpty())
			{
				int _freeVal=stageRewards.getFreeValue();
				int[] _keys=stageRewards.getKeys();
				int v;
				
				for(int stageRewards_i=_keys.Length-1;stageRewards_i>=0;--stageRewards_i)
				{
					if((v=_keys[stageRewards_i])!=_freeVal)
					{
						if(!stageRewards_guide.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(stageRewards!=null)
		{
			// The other set is null while this one is not, so the objects differ.
			return false;
		}
		
		if(mData.collection!=null)
		{
			if(collection==null)
			{
				return false;
			}
			
			if(collection.size()!=mData.collection.size())
			{
				return false;
			}
			
			ShineEngine.IntSet collection_guide=mData.collection;
			
			if(!collection.isEmpty())
			{
				int _freeVal=collection.getFreeValue();
				int[] _keys=collection.getKeys();
				int v;
				
				for(int collection_i=_keys.Length-1;collection_i>=0;--collection_i)
				{
					if((v=_keys[collection_i])!=_freeVal)
					{
						if(!collection_guide.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(collection!=null)
		{
			return false;
		}
		
		if(mData.buyGiftPack!=null)
		{
			if(buyGiftPack==null)
			{
				return false;
			}
			
			if(buyGiftPack.size()!=mData.buyGiftPack.size())
			{
				return false;
			}
			
			ShineEngine.IntSet buyGiftPack_guide=mData.buyGiftPack;
			
			if(!buyGiftPack.isEmpty())
			{
				int _freeVal=buyGiftPack.getFreeValue();
				int[] _keys=buyGiftPack.getKeys();
				int v;
				
				for(int buyGiftPack_i=_keys.Length-1;buyGiftPack_i>=0;--buyGiftPack_i)
				{
					if((v=_keys[buyGiftPack_i])!=_freeVal)
					{
						if(!buyGiftPack_guide.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(buyGiftPack!=null)
		{
			return false;
		}
		
		if(mData.collectionRewards!=null)
		{
			if(collectionRewards==null)
			{
				return false;
			}
			
			if(collectionRewards.size()!=mData.collectionRewards.size())
			{
				return false;
			}
			
			ShineEngine.IntSet collectionRewards_guide=mData.collectionRewards;
			
			if(!collectionRewards.isEmpty())
			{
				int _freeVal=collectionRewards.getFreeValue();
				int[] _keys=collectionRewards.getKeys();
				int v;
				
				for(int collectionRewards_i=_keys.Length-1;collectionRewards_i>=0;--collectionRewards_i)
				{
					if((v=_keys[collectionRewards_i])!=_freeVal)
					{
						if(!collectionRewards_guide.contains(v))
						{
							return false;
						}
					}
				}
			}
		}
		else if(collectionRewards!=null)
		{
			return false;
		}
		
		// fishingNum is compared only after all four sets have matched.
		if(this.fishingNum!=mData.fishingNum)
		{
			return false;
		}

		return true;
	}

	/** 转文本输出 */
	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		// Each scalar prints as a tab-indented name:value line.
		writer.writeTabs();
		writer.sb.Append("convertNum");
		writer.sb.Append(':');
		writer.sb.Append(convertNum);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("stageRewards");
		writer.sb.Append(':');
		// A set prints as name:Set<int>(n) followed by its elements one per line inside braces, or
		// as name:Set<int>=null. Elements appear in reverse backing-array order with free slots
		// left out.
		writer.sb.Append("Set<int>");
		
		if(stageRewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(stageRewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!stageRewards.isEmpty())
			{
				int _freeVal=stageRewards.getFreeValue();
				int[] _keys=stageRewards.getKeys();
				
				for(int stageRewards_i=_keys.Length-1;stageRewards_i>=0;--stageRewards_i)
				{
					int v=_keys[stageRewards_i];
					
					if(v!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v);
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
		
		// Ends the set entry, after either the closing brace or the =null text.
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("collection");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(collection!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(collection.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!collection.isEmpty())
			{
				int _freeVal=collection.getFreeValue();
				int[] _keys=collection.getKeys();
				
				for(int collection_i=_keys.Length-1;collection_i>=0;--collection_i)
				{
					int v=_keys[collection_i];
					
					if(v!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v);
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

		writer.writeTabs();
		writer.sb.Append("buyGiftPack");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(buyGiftPack!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(buyGiftPack.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!buyGiftPack.isEmpty())
			{
				int _freeVal=buyGiftPack.getFreeValue();
				int[] _keys=buyGiftPack.getKeys();
				
				for(int buyGiftPack_i=_keys.Length-1;buyGiftPack_i>=0;--buyGiftPack_i)
				{
					int v=_keys[buyGiftPack_i];
					
					if(v!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v);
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

		writer.writeTabs();
		writer.sb.Append("collectionRewards");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(collectionRewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(collectionRewards.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!collectionRewards.isEmpty())
			{
				int _freeVal=collectionRewards.getFreeValue();
				int[] _keys=collectionRewards.getKeys();
				
				for(int collectionRewards_i=_keys.Length-1;collectionRewards_i>=0;--collectionRewards_i)
				{
					int v=_keys[collectionRewards_i];
					
					if(v!=_freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v);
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

		writer.writeTabs();
		writer.sb.Append("fishingNum");
		writer.sb.Append(':');
		writer.sb.Append(fishingNum);
		writer.writeEnter();
	}

	/** 构造函数默认值 */
	public override void initDefault()
	{
		// Every set starts out empty rather than null, which keeps the write methods out of their
		// nullObjError branch.
		stageRewards=new ShineEngine.IntSet();
		collection=new ShineEngine.IntSet();
		buyGiftPack=new ShineEngine.IntSet();
		collectionRewards=new ShineEngine.IntSet();
	}
	
	/** 池化回收 */
	protected override void toRelease(ShineEngine.DataPool pool)
	{
		convertNum=0;
		score=0;
		// Release sets the four sets to null instead of clearing them, so a reused instance needs
		// initDefault, a stream read or a deep copy from a non-null source to get new sets before
		// it is written.
		stageRewards=null;
		collection=null;
		buyGiftPack=null;
		collectionRewards=null;
		fishingNum=0;
	}
}
