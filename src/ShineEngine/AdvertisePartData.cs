/*
 * Holds one player's advertising state and moves it between memory, two binary stream layouts,
 * copies, equality checks and a readable text dump. The state is three int-keyed maps, one int
 * list and seven scalar fields. The read and write methods must agree on field order. That order
 * is adCoolDownList, adPlayTimes, unlockedAd, then the seven scalars, then funcAdLayerCacheMap,
 * which differs from the declaration order above. The full and simple layouts carry the same
 * fields; only the full one wraps them in an object frame. Collections must be non-null before
 * writing, so call initDefault or a read first, and again after toRelease.
 */
namespace ShineEngine
{
	/// <summary>
	/// 看视频功能数据
	/// </summary>
	public class AdvertisePartData:BaseData
	{
		/// <summary>
		/// 数据ID
		/// </summary>
		public const int dataID=13134;

		/// <summary>
		/// 总次数<功能id:今日次数>
		/// </summary>
		public IntIntMap adPlayTimes;
	
		/// <summary>
		/// 已解锁的功能id
		/// </summary>
		public IntList unlockedAd;
	
		/// <summary>
		/// 禁止插屏时间
		/// </summary>
		public long forbidIntersTime;
	
		/// <summary>
		/// 悬浮窗功能ID
		/// </summary>
		public int adsTaskId;
	
		/// <summary>
		/// 悬浮窗功能广告冷却时间
		/// </summary>
		public long adsTaskCoolDown;
	
		/// <summary>
		/// 经验关活动广告buff冷却时间
		/// </summary>
		public long EnLevelBuffCoolDown;
	
		/// <summary>
		/// 广告编排，间隔时间
		/// </summary>
		public long adLayerIntervalTime;
	
		/// <summary>
		/// 广告编排，广告类型
		/// </summary>
		public int adLayerType;
	
		/// <summary>
		/// 广告编排，看广告观看数量
		/// </summary>
		public int adLayerWatchNum;
	
		/// <summary>
		/// 广告编排，功能<功能类型--功能辅助Id：看视频展示次数>
		/// </summary>
		public IntIntMap funcAdLayerCacheMap;
	
		/// <summary>
		/// 广告CD列表
		/// </summary>
		public IntLongMap adCoolDownList;
	
		/// <summary>
		/// New instances start with all four collections null, so initDefault or a read must run
		/// before any write.
		/// </summary>
		public AdvertisePartData()
		{
			// Stores this class's constant id in the inherited _dataID field.
			_dataID=dataID;
		}
	
		public override string getDataClassName()
		{
			// Returns a fixed literal rather than using reflection, so renaming the class does not
			// change this string.
			return "AdvertisePartData";
		}
	
		///<summary>
		///读取字节流(完整版)
		///</summary>
		protected override void toReadBytesFull(BytesReadStream stream)
		{
			// The offset returned here is handed to endReadObj at the end, so the two calls
			// bracket the whole full-format object.
			int _off1=stream.startReadObj();
			// Each collection is read as a length followed by that many entries; for the two
			// int-int maps each entry is a pair of readInt calls.
			int len=stream.readLen();
			// An existing map is cleared and reused instead of replaced, so any other holder of
			// the same reference sees the new contents.
			if(adCoolDownList!=null)
			{
				adCoolDownList.clear();
				adCoolDownList.ensureCapacity(len);
			}
			else
			{
				adCoolDownList=new IntLongMap(len);
			}
			
			IntLongMap adCoolDownList_ins=adCoolDownList;
			int v2;
			long v3=default(long);
			// The loop runs exactly len times; the downward index only counts iterations and does
			// not decide where entries land.
			for(int i=len-1;i>=0;--i)
			{
				v2=stream.readInt();
				v3=stream.readLong();
				
				adCoolDownList_ins.put(v2,v3);
			}
			len=stream.readLen();
			if(adPlayTimes!=null)
			{
				adPlayTimes.clear();
				adPlayTimes.ensureCapacity(len);
			}
			else
			{
				adPlayTimes=new IntIntMap(len);
			}
			
			IntIntMap adPlayTimes_ins=adPlayTimes;
			int v4=default(int);
			int v5=default(int);
			for(int i=len-1;i>=0;--i)
			{
				v4=stream.readInt();
				v5=stream.readInt();
				
				adPlayTimes_ins.put(v4,v5);
			}
			len=stream.readLen();
			if(unlockedAd!=null)
			{
				unlockedAd.clear();
				unlockedAd.ensureCapacity(len);
			}
			else
			{
				// The list is built without a capacity hint, unlike the maps, which are sized to
				// len when created.
				unlockedAd=new IntList();
			}
			
			IntList unlockedAd_ins=unlockedAd;
			int v7=default(int);
			for(int i=len-1;i>=0;--i)
			{
				v7=stream.readInt();
				
				unlockedAd_ins.add(v7);
			}
			
			// These seven scalars are read in the same fixed order that toWriteBytesFull writes
			// them: long, int, long, long, long, int, int.
			forbidIntersTime=stream.readLong();
			
			adsTaskId=stream.readInt();
			
			adsTaskCoolDown=stream.readLong();
			
			EnLevelBuffCoolDown=stream.readLong();
			
			adLayerIntervalTime=stream.readLong();
			
			adLayerType=stream.readInt();
			
			adLayerWatchNum=stream.readInt();
			
			// funcAdLayerCacheMap comes after the scalars on the wire even though it is declared
			// before adCoolDownList.
			len=stream.readLen();
			if(funcAdLayerCacheMap!=null)
			{
				funcAdLayerCacheMap.clear();
				funcAdLayerCacheMap.ensureCapacity(len);
			}
			else
			{
				funcAdLayerCacheMap=new IntIntMap(len);
			}
			
			IntIntMap funcAdLayerCacheMap_ins=funcAdLayerCacheMap;
			int v9=default(int);
			int v10=default(int);
			for(int i=len-1;i>=0;--i)
			{
				v9=stream.readInt();
				v10=stream.readInt();
				
				funcAdLayerCacheMap_ins.put(v9,v10);
			}
			
			// Closes the frame opened by startReadObj, using the offset it returned.
			stream.endReadObj(_off1);
		}
		
		///<summary>
		///写入字节流(完整版)
		///</summary>
		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			// Opens the object frame that the full reader matches with startReadObj; the offset is
			// passed to endWriteObj at the end.
			int _off1=stream.startWriteObj();
			if(adCoolDownList!=null)
			{
				// The count is written before the entries, and the reader uses it as its loop
				// bound. It must therefore equal the number of pairs the loop below emits.
				stream.writeLen(adCoolDownList.size());
				if(!adCoolDownList.isEmpty())
				{
					// Backing slots whose key equals the map's free value are empty and are
					// skipped. For example, a key array of length 4 holding two live keys emits
					// exactly two pairs, matching size() of 2.
					int freeVal=adCoolDownList.getFreeValue();
					int[] keyV=adCoolDownList.getKeys();
					long[] values=adCoolDownList.getValues();
					int v2;long v3;
					// The loop walks the raw backing arrays from the top index down, so entries
					// are written in slot order rather than insertion order.
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							stream.writeInt(v2);
							stream.writeLong(v3);
						}
					}
				}
			}
			else
			{
				// When the map is null, only nullObjError is called with the field name; no length
				// or entries are written for it.
				nullObjError("adCoolDownList");
			}
			if(adPlayTimes!=null)
			{
				stream.writeLen(adPlayTimes.size());
				if(!adPlayTimes.isEmpty())
				{
					int freeVal=adPlayTimes.getFreeValue();
					int[] keyV=adPlayTimes.getKeys();
					int[] values=adPlayTimes.getValues();
					int v2;int v3;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							stream.writeInt(v2);
							stream.writeInt(v3);
						}
					}
				}
			}
			else
			{
				nullObjError("adPlayTimes");
			}
			if(unlockedAd!=null)
			{
				stream.writeLen(unlockedAd.size());
				if(!unlockedAd.isEmpty())
				{
					// getValues returns the backing array, so the loop is bounded by length() and
					// not by the array's size.
					int[] values=unlockedAd.getValues();
					for(int i=0,len=unlockedAd.length();i<len;++i)
					{
						stream.writeInt(values[i]);
					}
				}
			}
			else
			{
				nullObjError("unlockedAd");
			}
			// The write order of these scalars must match the reads in both toReadBytesFull and
			// toReadBytesSimple.
			stream.writeLong(forbidIntersTime);
			stream.writeInt(adsTaskId);
			stream.writeLong(adsTaskCoolDown);
			stream.writeLong(EnLevelBuffCoolDown);
			stream.writeLong(adLayerIntervalTime);
			stream.writeInt(adLayerType);
			stream.writeInt(adLayerWatchNum);
			if(funcAdLayerCacheMap!=null)
			{
				stream.writeLen(funcAdLayerCacheMap.size());
				if(!funcAdLayerCacheMap.isEmpty())
				{
					int freeVal=funcAdLayerCacheMap.getFreeValue();
					int[] keyV=funcAdLayerCacheMap.getKeys();
					int[] values=funcAdLayerCacheMap.getValues();
					int v2;int v3;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							stream.writeInt(v2);
							stream.writeInt(v3);
						}
					}
				}
			}
			else
			{
				nullObjError("funcAdLayerCacheMap");
			}
			
			// Ends the frame started at startWriteObj.
			stream.endWriteObj(_off1);
		}
		
		///<summary>
		///读取字节流(简版)
		///</summary>
		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			// Same field order and encoding as toReadBytesFull but without startReadObj or
			// endReadObj, so it pairs only with toWriteBytesSimple.
			int len=stream.readLen();
			if(adCoolDownList!=null)
			{
				adCoolDownList.clear();
				adCoolDownList.ensureCapacity(len);
			}
			else
			{
				adCoolDownList=new IntLongMap(len);
			}
			
			IntLongMap adCoolDownList_ins=adCoolDownList;
			int v2;
			long v3=default(long);
			for(int i=len-1;i>=0;--i)
			{
				v2=stream.readInt();
				v3=stream.readLong();
				
				adCoolDownList_ins.put(v2,v3);
			}
			len=stream.readLen();
			if(adPlayTimes!=null)
			{
				adPlayTimes.clear();
				adPlayTimes.ensureCapacity(len);
			}
			else
			{
				adPlayTimes=new IntIntMap(len);
			}
			
			IntIntMap adPlayTimes_ins=adPlayTimes;
			int v4=default(int);
			int v5=default(int);
			for(int i=len-1;i>=0;--i)
			{
				v4=stream.readInt();
				v5=stream.readInt();
				
				adPlayTimes_ins.put(v4,v5);
			}
			len=stream.readLen();
			if(unlockedAd!=null)
			{
				unlockedAd.clear();
				unlockedAd.ensureCapacity(len);
			}
			else
			{
				unlockedAd=new IntList();
			}
			
			IntList unlockedAd_ins=unlockedAd;
			int v7=default(int);
			for(int i=len-1;i>=0;--i)
			{
				v7=stream.readInt();
				
				unlockedAd_ins.add(v7);
			}
			
			forbidIntersTime=stream.readLong();
			
			adsTaskId=stream.readInt();
			
			adsTaskCoolDown=stream.readLong();
			
			EnLevelBuffCoolDown=stream.readLong();
			
			adLayerIntervalTime=stream.readLong();
			
			adLayerType=stream.readInt();
			
			adLayerWatchNum=stream.readInt();
			
			len=stream.readLen();
			if(funcAdLayerCacheMap!=null)
			{
				funcAdLayerCacheMap.clear();
				funcAdLayerCacheMap.ensureCapacity(len);
			}
			else
			{
				funcAdLayerCacheMap=new IntIntMap(len);
			}
			
			IntIntMap funcAdLayerCacheMap_ins=funcAdLayerCacheMap;
			int v9=default(int);
			int v10=default(int);
			for(int i=len-1;i>=0;--i)
			{
				v9=stream.readInt();
				v10=stream.readInt();
				
				funcAdLayerCacheMap_ins.put(v9,v10);
			}
		}
		
		///<summary>
		///写入字节流(简版)
		///</summary>
		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			// Mirrors toWriteBytesFull without the object frame; the bytes must be read back by
			// toReadBytesSimple.
			if(adCoolDownList!=null)
			{
				stream.writeLen(adCoolDownList.size());
				if(!adCoolDownList.isEmpty())
				{
					int freeVal=adCoolDownList.getFreeValue();
					int[] keyV=adCoolDownList.getKeys();
					long[] values=adCoolDownList.getValues();
					int v2;long v3;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							stream.writeInt(v2);
							stream.writeLong(v3);
						}
					}
				}
			}
			else
			{
				nullObjError("adCoolDownList");
			}
			if(adPlayTimes!=null)
			{
				stream.writeLen(adPlayTimes.size());
				if(!adPlayTimes.isEmpty())
				{
					int freeVal=adPlayTimes.getFreeValue();
					int[] keyV=adPlayTimes.getKeys();
					int[] values=adPlayTimes.getValues();
					int v2;int v3;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							stream.writeInt(v2);
							stream.writeInt(v3);
						}
					}
				}
			}
			else
			{
				nullObjError("adPlayTimes");
			}
			if(unlockedAd!=null)
			{
				stream.writeLen(unlockedAd.size());
				if(!unlockedAd.isEmpty())
				{
					int[] values=unlockedAd.getValues();
					for(int i=0,len=unlockedAd.length();i<len;++i)
					{
						stream.writeInt(values[i]);
					}
				}
			}
			else
			{
				nullObjError("unlockedAd");
			}
			stream.writeLong(forbidIntersTime);
			stream.writeInt(adsTaskId);
			stream.writeLong(adsTaskCoolDown);
			stream.writeLong(EnLevelBuffCoolDown);
			stream.writeLong(adLayerIntervalTime);
			stream.writeInt(adLayerType);
			stream.writeInt(adLayerWatchNum);
			if(funcAdLayerCacheMap!=null)
			{
				stream.writeLen(funcAdLayerCacheMap.size());
				if(!funcAdLayerCacheMap.isEmpty())
				{
					int freeVal=funcAdLayerCacheMap.getFreeValue();
					int[] keyV=funcAdLayerCacheMap.getKeys();
					int[] values=funcAdLayerCacheMap.getValues();
					int v2;int v3;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							stream.writeInt(v2);
							stream.writeInt(v3);
						}
					}
				}
			}
			else
			{
				nullObjError("funcAdLayerCacheMap");
			}
		}
		
		///<summary>
		///复制(潜拷贝)
		///</summary>
		protected override void toShadowCopy(BaseData data)
		{
			// Any other BaseData subtype is ignored silently, leaving this instance unchanged.
			if(!(data is AdvertisePartData))
				return;
			
			AdvertisePartData mData=(AdvertisePartData)data;
			
			// Collection references are shared, not duplicated, so adding to or clearing a map
			// afterwards affects both instances.
			adCoolDownList=mData.adCoolDownList;
			
			adPlayTimes=mData.adPlayTimes;
			
			unlockedAd=mData.unlockedAd;
			
			// Scalars are value types, so these assignments are independent copies.
			forbidIntersTime=mData.forbidIntersTime;
			adsTaskId=mData.adsTaskId;
			adsTaskCoolDown=mData.adsTaskCoolDown;
			EnLevelBuffCoolDown=mData.EnLevelBuffCoolDown;
			adLayerIntervalTime=mData.adLayerIntervalTime;
			adLayerType=mData.adLayerType;
			adLayerWatchNum=mData.adLayerWatchNum;
			funcAdLayerCacheMap=mData.funcAdLayerCacheMap;
		}
		
		///<summary>
		///复制(深拷贝)
		///</summary>
		protected override void toCopy(BaseData data)
		{
			if(!(data is AdvertisePartData))
				return;
			
			AdvertisePartData mData=(AdvertisePartData)data;
			// Each collection is rebuilt entry by entry into this instance's own map or list, so
			// the two instances stop sharing collections.
			if(mData.adCoolDownList!=null)
			{
				if(adCoolDownList!=null)
				{
					adCoolDownList.clear();
					adCoolDownList.ensureCapacity(mData.adCoolDownList.size());
				}
				else
				{
					// Sized to the source's entry count so the refill loop below starts with
					// enough room.
					adCoolDownList=new IntLongMap(mData.adCoolDownList.size());
				}
				
				IntLongMap adCoolDownList_ins=adCoolDownList;
				
				if(!mData.adCoolDownList.isEmpty())
				{
					int freeValCopy=mData.adCoolDownList.getFreeValue();
					int[] keyVC=mData.adCoolDownList.getKeys();
					long[] valuesC=mData.adCoolDownList.getValues();
					
					int v1;long v2;
					for(int i=keyVC.Length-1;i>=0;--i)
					{
						if((v1=keyVC[i])!=freeValCopy)
						{
							v2=valuesC[i];
							adCoolDownList_ins.put(v1,v2);
						}
					}
				}
			}
			else
			{
				// A null source collection makes this one null as well and reports the field name
				// through nullObjError.
				adCoolDownList=null;
				nullObjError("adCoolDownList");
			}
			if(mData.adPlayTimes!=null)
			{
				if(adPlayTimes!=null)
				{
					adPlayTimes.clear();
					adPlayTimes.ensureCapacity(mData.adPlayTimes.size());
				}
				else
				{
					adPlayTimes=new IntIntMap(mData.adPlayTimes.size());
				}
				
				IntIntMap adPlayTimes_ins=adPlayTimes;
				
				if(!mData.adPlayTimes.isEmpty())
				{
					int freeValCopy=mData.adPlayTimes.getFreeValue();
					int[] keyVC=mData.adPlayTimes.getKeys();
					int[] valuesC=mData.adPlayTimes.getValues();
					
					int v3;int v4;
					for(int i=keyVC.Length-1;i>=0;--i)
					{
						if((v3=keyVC[i])!=freeValCopy)
						{
							v4=valuesC[i];
							adPlayTimes_ins.put(v3,v4);
						}
					}
				}
			}
			else
			{
				adPlayTimes=null;
				nullObjError("adPlayTimes");
			}
			if(mData.unlockedAd!=null)
			{
				if(unlockedAd!=null)
				{
					unlockedAd.clear();
					unlockedAd.ensureCapacity(mData.unlockedAd.size());
				}
				else
				{
					// The list is created without a capacity hint and then filled in source order,
					// index 0 upward.
					unlockedAd=new IntList();
				}
				
				IntList unlockedAd_ins=unlockedAd;
				
				if(!mData.unlockedAd.isEmpty())
				{
					int[] vlist_C=mData.unlockedAd.getValues();
					for(int i=0,len=mData.unlockedAd.length();i<len;++i)
					{
						unlockedAd_ins.add(vlist_C[i]);
					}
				}
			}
			else
			{
				unlockedAd=null;
				nullObjError("unlockedAd");
			}
			// Scalars are copied between unlockedAd and funcAdLayerCacheMap, which matches the
			// wire order rather than declaration order.
			forbidIntersTime=mData.forbidIntersTime;
			adsTaskId=mData.adsTaskId;
			adsTaskCoolDown=mData.adsTaskCoolDown;
			EnLevelBuffCoolDown=mData.EnLevelBuffCoolDown;
			adLayerIntervalTime=mData.adLayerIntervalTime;
			adLayerType=mData.adLayerType;
			adLayerWatchNum=mData.adLayerWatchNum;
			if(mData.funcAdLayerCacheMap!=null)
			{
				if(funcAdLayerCacheMap!=null)
				{
					funcAdLayerCacheMap.clear();
					funcAdLayerCacheMap.ensureCapacity(mData.funcAdLayerCacheMap.size());
				}
				else
				{
					funcAdLayerCacheMap=new IntIntMap(mData.funcAdLayerCacheMap.size());
				}
				
				IntIntMap funcAdLayerCacheMap_ins=funcAdLayerCacheMap;
				
				if(!mData.funcAdLayerCacheMap.isEmpty())
				{
					int freeValCopy=mData.funcAdLayerCacheMap.getFreeValue();
					int[] keyVC=mData.funcAdLayerCacheMap.getKeys();
					int[] valuesC=mData.funcAdLayerCacheMap.getValues();
					
					int v5;int v6;
					for(int i=keyVC.Length-1;i>=0;--i)
					{
						if((v5=keyVC[i])!=freeValCopy)
						{
							v6=valuesC[i];
							funcAdLayerCacheMap_ins.put(v5,v6);
						}
					}
				}
			}
			else
			{
				funcAdLayerCacheMap=null;
				nullObjError("funcAdLayerCacheMap");
			}
		}
		
		///<summary>
		///数据是否相等
		///</summary>
		protected override bool toDataEquals(BaseData data)
		{
			// The cast is unchecked here, unlike the copy methods, so the argument must already be
			// an AdvertisePartData.
			AdvertisePartData mData=(AdvertisePartData)data;
			if(mData.adCoolDownList!=null)
			{
				if(adCoolDownList==null)
					return false;
				
				// Equal sizes plus every key of this map appearing in the other with the same
				// value means both maps hold the same entries.
				if(adCoolDownList.size()!=mData.adCoolDownList.size())
					return false;
				
				IntLongMap adCoolDownList_ins=mData.adCoolDownList;
				
				if(!adCoolDownList.isEmpty())
				{
					int freeVal=adCoolDownList.getFreeValue();
					int[] keyV=adCoolDownList.getKeys();
					long[] values=adCoolDownList.getValues();
					
					int v2;long v3;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v2=keyV[i])!=freeVal)
						{
							v3=values[i];
							// The contains test confirms the key exists in the other map, not just
							// that get returns an equal value.
							if(v3!=adCoolDownList_ins.get(v2) || !adCoolDownList_ins.contains(v2))
								return false;
						}
					}
				}
			}
			else
			{
				if(adCoolDownList!=null)
					return false;
			}
			if(mData.adPlayTimes!=null)
			{
				if(adPlayTimes==null)
					return false;
				
				if(adPlayTimes.size()!=mData.adPlayTimes.size())
					return false;
				
				IntIntMap adPlayTimes_ins=mData.adPlayTimes;
				
				if(!adPlayTimes.isEmpty())
				{
					int freeVal=adPlayTimes.getFreeValue();
					int[] keyV=adPlayTimes.getKeys();
					int[] values=adPlayTimes.getValues();
					
					int v4;int v5;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v4=keyV[i])!=freeVal)
						{
							v5=values[i];
							if(v5!=adPlayTimes_ins.get(v4) || !adPlayTimes_ins.contains(v4))
								return false;
						}
					}
				}
			}
			else
			{
				if(adPlayTimes!=null)
					return false;
			}
			if(mData.unlockedAd!=null)
			{
				if(unlockedAd==null)
					return false;
				
				if(unlockedAd.size()!=mData.unlockedAd.size())
					return false;
				
				IntList listA=unlockedAd;
				IntList listB=mData.unlockedAd;
				
				// The list comparison is position by position, so the same ids in a different
				// order count as unequal.
				for(int i=listA.size(),j=0;j<i;j++)
				{
					int v1=listA.get(j);
					int v2=listB.get(j);
					
					if(v1!=v2)
						return false;
				}
				
			}
			else
			{
				if(unlockedAd!=null)
					return false;
			}
			// Scalars are compared only after all three earlier collections match; the first
			// difference returns false.
			if(forbidIntersTime!=mData.forbidIntersTime)
				return false;
			
			if(adsTaskId!=mData.adsTaskId)
				return false;
			
			if(adsTaskCoolDown!=mData.adsTaskCoolDown)
				return false;
			
			if(EnLevelBuffCoolDown!=mData.EnLevelBuffCoolDown)
				return false;
			
			if(adLayerIntervalTime!=mData.adLayerIntervalTime)
				return false;
			
			if(adLayerType!=mData.adLayerType)
				return false;
			
			if(adLayerWatchNum!=mData.adLayerWatchNum)
				return false;
			
			if(mData.funcAdLayerCacheMap!=null)
			{
				if(funcAdLayerCacheMap==null)
					return false;
				
				if(funcAdLayerCacheMap.size()!=mData.funcAdLayerCacheMap.size())
					return false;
				
				IntIntMap funcAdLayerCacheMap_ins=mData.funcAdLayerCacheMap;
				
				if(!funcAdLayerCacheMap.isEmpty())
				{
					int freeVal=funcAdLayerCacheMap.getFreeValue();
					int[] keyV=funcAdLayerCacheMap.getKeys();
					int[] values=funcAdLayerCacheMap.getValues();
					
					int v6;int v7;
					for(int i=keyV.Length-1;i>=0;--i)
					{
						if((v6=keyV[i])!=freeVal)
						{
							v7=values[i];
							if(v7!=funcAdLayerCacheMap_ins.get(v6) || !funcAdLayerCacheMap_ins.contains(v6))
								return false;
						}
					}
				}
			}
			else
			{
				if(funcAdLayerCacheMap!=null)
					return false;
			}
			return true;
		}
		
		///<summary>
		///写入数据字符串
		///</summary>
		protected override void toWriteDataString(DataWriter writer)
		{
			// Each collection prints as name:type(count) followed by a braced block of key:value
			// lines; a null collection prints as name:type=null instead.
			writer.writeTabs();writer.sb.Append("adCoolDownList");writer.sb.Append(':');writer.sb.Append("Map<int,long>");if(adCoolDownList!=null){writer.sb.Append('(');writer.sb.Append(adCoolDownList.size());writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();if(!adCoolDownList.isEmpty()){
			// As in serialization, empty slots marked by the free value are skipped, so the
			// printed lines match the count shown in parentheses.
			int freeVal=adCoolDownList.getFreeValue();
			int[] keyV=adCoolDownList.getKeys();
			long[] values=adCoolDownList.getValues();
			int v1;long v2;
			for(int i=keyV.Length-1;i>=0;--i)
			{
				if((v1=keyV[i])!=freeVal)
				{
					v2=values[i];
					writer.writeTabs();writer.sb.Append(v1);writer.sb.Append(':');writer.sb.Append(v2);writer.writeEnter();
				}
			}
			}writer.writeRightBrace();}else{writer.sb.Append("=null");}writer.writeEnter();writer.writeTabs();writer.sb.Append("adPlayTimes");writer.sb.Append(':');writer.sb.Append("Map<int,int>");if(adPlayTimes!=null){writer.sb.Append('(');writer.sb.Append(adPlayTimes.size());writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();if(!adPlayTimes.isEmpty()){
			// adPlayTimes prints with the same layout; unlockedAd then prints index:value lines,
			// and each scalar prints as name:value on its own line.
			int freeVal=adPlayTimes.getFreeValue();
			int[] keyV=adPlayTimes.getKeys();
			int[] values=adPlayTimes.getValues();
			int v1;int v2;
			for(int i=keyV.Length-1;i>=0;--i)
			{
				if((v1=keyV[i])!=freeVal)
				{
					v2=values[i];
					writer.writeTabs();writer.sb.Append(v1);writer.sb.Append(':');writer.sb.Append(v2);writer.writeEnter();
				}
			}
			}writer.writeRightBrace();}else{writer.sb.Append("=null");}writer.writeEnter();writer.writeTabs();writer.sb.Append("unlockedAd");writer.sb.Append(':');writer.sb.Append("List<int>");if(unlockedAd!=null){IntList v1=unlockedAd;int v4=v1.size();writer.sb.Append('(');writer.sb.Append(v4);writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();for(int i=0;i<v4;++i){int v2=v1.get(i);writer.writeTabs();writer.sb.Append(i);writer.sb.Append(':');writer.sb.Append(v2);writer.writeEnter();}writer.writeRightBrace();}else{writer.sb.Append("=null");}writer.writeEnter();writer.writeTabs();writer.sb.Append("forbidIntersTime");writer.sb.Append(':');writer.sb.Append(forbidIntersTime);writer.writeEnter();writer.writeTabs();writer.sb.Append("adsTaskId");writer.sb.Append(':');writer.sb.Append(adsTaskId);writer.writeEnter();writer.writeTabs();writer.sb.Append("adsTaskCoolDown");writer.sb.Append(':');writer.sb.Append(adsTaskCoolDown);writer.writeEnter();writer.writeTabs();writer.sb.Append("EnLevelBuffCoolDown");writer.sb.Append(':');writer.sb.Append(EnLevelBuffCoolDown);writer.writeEnter();writer.writeTabs();writer.sb.Append("adLayerIntervalTime");writer.sb.Append(':');writer.sb.Append(adLayerIntervalTime);writer.writeEnter();writer.writeTabs();writer.sb.Append("adLayerType");writer.sb.Append(':');writer.sb.Append(adLayerType);writer.writeEnter();writer.writeTabs();writer.sb.Append("adLayerWatchNum");writer.sb.Append(':');writer.sb.Append(adLayerWatchNum);writer.writeEnter();writer.writeTabs();writer.sb.Append("funcAdLayerCacheMap");writer.sb.Append(':');writer.sb.Append("Map<int,int>");if(funcAdLayerCacheMap!=null){writer.sb.Append('(');writer.sb.Append(funcAdLayerCacheMap.size());writer.sb.Append(')');writer.writeEnter();writer.writeLeftBrace();if(!funcAdLayerCacheMap.isEmpty()){
			// funcAdLayerCacheMap prints last, in the same slot order used by the binary writers.
			int freeVal=funcAdLayerCacheMap.getFreeValue();
			int[] keyV=funcAdLayerCacheMap.getKeys();
			int[] values=funcAdLayerCacheMap.getValues();
			int v1;int v2;
			for(int i=keyV.Length-1;i>=0;--i)
			{
				if((v1=keyV[i])!=freeVal)
				{
					v2=values[i];
					writer.writeTabs();writer.sb.Append(v1);writer.sb.Append(':');writer.sb.Append(v2);writer.writeEnter();
				}
			}
			}writer.writeRightBrace();}else{writer.sb.Append("=null");}writer.writeEnter();
		}
		
		/** 初始化初值 */
		public override void initDefault()
		{
			// Only the four collections are created; the seven scalars keep whatever values they
			// already hold.
			adCoolDownList=new IntLongMap();
			
			adPlayTimes=new IntIntMap();
			
			unlockedAd=new IntList();
			
			funcAdLayerCacheMap=new IntIntMap();
		}
		
		/** 回收 */
		protected override void toRelease(DataPool pool)
		{
			// Collections are dropped rather than cleared, so a released instance must go through
			// initDefault or a read before any write or copy.
			adCoolDownList=null;
			
			adPlayTimes=null;
			
			unlockedAd=null;
			
			// Every scalar goes back to zero so a pooled instance carries no values from its
			// previous use.
			forbidIntersTime=0;
			
			adsTaskId=0;
			
			adsTaskCoolDown=0;
			
			EnLevelBuffCoolDown=0;
			
			adLayerIntervalTime=0;
			
			adLayerType=0;
			
			adLayerWatchNum=0;
			
			funcAdLayerCacheMap=null;
		}
	}
}
