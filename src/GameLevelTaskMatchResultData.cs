/*
 * Tracks how a level task's match proceeds from a start index toward a required length. addData
 * appends per-step results to matchResultList, counts them in matchLen and groups them per source
 * index in matchNumDic. revertData undoes one source's steps from the tail of the list.
 * isMatchSuccess and countMatchSuccessLen scan the list against needLen. The remaining methods all
 * handle startIndex, the list, needLen, matchLen, realMatchLen and the map in that order: reading
 * and writing the simple and full byte formats, shallow or deep copying, comparing, printing, and
 * clearing before the instance returns to a pool.
 */
using ShineEngine;

/// <summary>
/// 关卡任务_匹配结果data
/// </summary>
public class GameLevelTaskMatchResultData:BaseData
{
	/// <summary>
	/// Type identifier copied into _dataID by the constructor, so every instance reports it.
	/// </summary>
	public const int dataID=6121;

	/// <summary>
	/// 开始索引
	/// </summary>
	public int startIndex;

	/// <summary>
	/// 需要匹配数量
	/// </summary>
	public int needLen;

	/// <summary>
	/// 匹配数量
	/// </summary>
	public int matchLen;
	
	/// <summary>
	/// 真实匹配长度
	/// </summary>
	public int realMatchLen;

	/// <summary>
	/// 匹配数量字典,keys:类型
	/// </summary>
	public IntIntMap matchNumDic = new IntIntMap();

	/// <summary>
	/// 匹配列表 0:不匹配,1:匹配,2:颜色不匹配
	/// </summary>
	public IntList matchResultList=new IntList();

	/// <summary>
	/// The field initializers create the collections; the constructor only sets the type
	/// identifier.
	/// </summary>
	public GameLevelTaskMatchResultData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(只用于输出数据库结构)
	/// </summary>
	public override string getDataClassName()
	{
		return "GameLevelTaskMatchResultData";
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The read order must stay identical to toWriteBytesSimple: startIndex, list, needLen,
		// matchLen, realMatchLen, map. Any reordering misaligns every later field in the stream.
		startIndex=stream.readInt();
		{
			// The element count comes first. An existing list is cleared and reused so that
			// reading into a pooled instance replaces its contents rather than appending. The loop
			// counts down only to run len times; values are still added in stream order.
			int len=stream.readLen();
			if(matchResultList!=null)
			{
				matchResultList.clear();
				matchResultList.ensureCapacity(len);
			}
			else
			{
				matchResultList=new IntList();
			}
			
			for(int i_=len-1;i_>=0;--i_)
			{
				int v;
				v=stream.readInt();
				matchResultList.add(v);
			}
		}
		
		needLen=stream.readInt();
		
		matchLen=stream.readInt();
		
		realMatchLen=stream.readInt();
		
		{
			// The map follows as a count and then len pairs, each with the key before its value.
			int len=stream.readLen();
			if(matchNumDic!=null)
			{
				matchNumDic.clear();
				matchNumDic.ensureCapacity(len);
			}
			else
			{
				matchNumDic=new IntIntMap(len);
			}
			
			for(int i=len-1;i>=0;--i)
			{
				int key;
				key=stream.readInt();
				
				int val;
				val=stream.readInt();
				
				matchNumDic.put(key,val);
			}
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)(服务器间通信)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(startIndex);
		// The count from size() precedes the elements because the reader uses it to know how many
		// ints to consume.
		if(matchResultList!=null)
		{
			stream.writeLen(matchResultList.size());
			if(!matchResultList.isEmpty())
			{
				int[] values=matchResultList.getValues();
				int v1;
				
				for(int i1=0,len1=matchResultList.length();i1<len1;++i1)
				{
					v1=values[i1];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("matchResultList");
		}
		
		stream.writeInt(needLen);
		
		stream.writeInt(matchLen);
		
		stream.writeInt(realMatchLen);
		
		if(matchNumDic!=null)
		{
			stream.writeLen(matchNumDic.size());
			if(!matchNumDic.isEmpty())
			{
				// The raw key array is walked, skipping slots that hold the map's free value, so
				// that only stored entries follow the count written above.
				int freeVal=matchNumDic.getFreeValue();
				var keys=matchNumDic.getKeys();
				var values=matchNumDic.getValues();
				int k1;
				int v1;
				for(int i1=keys.Length - 1;i1 >= 0;--i1)
				{
					k1=keys[i1];
					
					if(k1!=freeVal)
					{
						v1=values[i1];
						
						stream.writeInt(k1);
						stream.writeInt(v1);
					}
				}
			}
		}
		else
		{
			nullObjError("matchNumDic");
		}
	}
	
	/// <summary>
	/// 复制(潜拷贝)(深拷贝某些东西)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored rather than cast.
		if(!(data is GameLevelTaskMatchResultData))
			return;
		
		GameLevelTaskMatchResultData mData=(GameLevelTaskMatchResultData)data;
		
		startIndex=mData.startIndex;

		// The list and map are shared by reference, so a later addData or revertData on either
		// instance changes both.
		matchResultList=mData.matchResultList;
		
		needLen=mData.needLen;
		
		matchLen=mData.matchLen;
		
		realMatchLen=mData.realMatchLen;
		
		matchNumDic=mData.matchNumDic;
	}
	
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is GameLevelTaskMatchResultData))
			return;
		
		GameLevelTaskMatchResultData mData=(GameLevelTaskMatchResultData)data;
		
		startIndex=mData.startIndex;
		
		// This instance's own list is cleared and refilled with the source's values one by one, so
		// afterwards the two instances own separate collections.
		if(mData.matchResultList!=null)
		{
			if(matchResultList!=null)
			{
				matchResultList.clear();
				matchResultList.ensureCapacity(mData.matchResultList.size());
			}
			else
			{
				matchResultList=new IntList();
			}
			IntList tMap=matchResultList;
			if(!mData.matchResultList.isEmpty())
			{
				int[] values=mData.matchResultList.getValues();
				int v;
				
				for(int i=0,len=mData.matchResultList.length();i<len;++i)
				{
					v=values[i];
					tMap.add(v);
				}
			}
		}
		else
		{
			// A null source field leaves this field null as well, then nullObjError is reported.
			matchResultList=null;
			nullObjError("matchResultList");
		}
		
		needLen=mData.needLen;
		
		matchLen=mData.matchLen;
		
		realMatchLen=mData.realMatchLen;
		
		if(mData.matchNumDic!=null)
		{
			if(matchNumDic!=null)
			{
				matchNumDic.clear();
				matchNumDic.ensureCapacity(mData.matchNumDic.size());
			}
			else
			{
				matchNumDic=new IntIntMap(mData.matchNumDic.size());
			}
			IntIntMap tMap=matchNumDic;
			// Empty slots marked by the free value are skipped, so only the source's stored pairs
			// are put into this map.
			if(!mData.matchNumDic.isEmpty())
			{
				int freeVal=mData.matchNumDic.getFreeValue();
				var keys=mData.matchNumDic.getKeys();
				var values=mData.matchNumDic.getValues();
				int k;
				int v;
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					k=keys[i];
					if(k!=freeVal)
					{
						v=values[i];
					
						tMap.put(k, v);
					}
				}
			}
		}
		else
		{
			matchNumDic=null;
			nullObjError("matchNumDic");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so passing a different type throws InvalidCastException.
		GameLevelTaskMatchResultData mData=(GameLevelTaskMatchResultData)data;
		
		if(this.startIndex != mData.startIndex)
			return false;
		
		// Two nulls compare equal and one null against one non-null does not. Otherwise the sizes
		// are compared, then the elements in order.
		if(mData.matchResultList!=null)
		{
			if(this.matchResultList==null)
			{
				return false;
			}
			
			if(this.matchResultList.size()!=mData.matchResultList.size())
			{
				return false;
			}
				
			IntList v1=this.matchResultList;
			IntList v2=mData.matchResultList;
			
			for(int i1=v1.size(),i2=0;i2<i1;++i2)
			{
				if(v1.get(i2) != v2.get(i2))
				{
					return false;
				}
			}
		}
		else if(this.matchResultList!=null)
		{
			return false;
		}
		if(this.needLen != mData.needLen)
			return false;
		
		if(this.matchLen != mData.matchLen)
			return false;
		
		if(this.realMatchLen != mData.realMatchLen)
			return false;
		
		if(mData.matchNumDic!=null)
		{
			if(this.matchNumDic==null)
			{
				return false;
			}
			
			if(this.matchNumDic.size()!=mData.matchNumDic.size())
			{
				return false;
			}
				
			int k1;
			int v1;
			int v2;
			IntIntMap m1=this.matchNumDic;
			IntIntMap m2=mData.matchNumDic;
			if(!m1.isEmpty())
			{
				int freeVal=m1.getFreeValue();
				var keys=m1.getKeys();
				var values=m1.getValues();
				
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					k1=keys[i];
					if(k1!=freeVal)
					{
						v1=values[i];
					
						// contains is checked besides get so that a key absent from the other map
						// never passes. Because the sizes already match, finding every key of this
						// map with the same value in the other is enough.
						v2=m2.get(k1);
					
						if(v1 != v2 || !m2.contains(k1))
						{
							return false;
						}
					}
				}
			}
		}
		else if(this.matchNumDic!=null)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints one field per line at the writer's indentation. Each collection shows its size in
		// parentheses and then its entries inside braces, or "=null".
		writer.writeTabs();
		writer.sb.Append("startIndex");
		writer.sb.Append(':');
		writer.sb.Append(startIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("matchResultList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(matchResultList!=null)
		{
			IntList v1=matchResultList;
			int len=v1.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v=v1.get(i);
				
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
		writer.writeTabs();
		writer.sb.Append("needLen");
		writer.sb.Append(':');
		writer.sb.Append(needLen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("matchLen");
		writer.sb.Append(':');
		writer.sb.Append(matchLen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("realMatchLen");
		writer.sb.Append(':');
		writer.sb.Append(realMatchLen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("matchNumDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(matchNumDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(matchNumDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!matchNumDic.isEmpty())
			{
				int freeVal=matchNumDic.getFreeValue();
				var keys=matchNumDic.getKeys();
				var values=matchNumDic.getValues();
				int k;
				int v;
				for(int i=keys.Length - 1;i >= 0;--i)
				{
					k=keys[i];
					
					if(k!=freeVal)
					{
						v=values[i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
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
	}
	
	/// <summary>
	/// 构造默认属性(因为protected，所以要自己提供一个可public调用的)
	/// </summary>
	public override void initDefault()
	{
		// Needed after toRelease, which nulls both collections; addData, revertData and the match
		// scans dereference them.
		matchResultList=new IntList();
		matchNumDic=new IntIntMap();
	}
	
	/// <summary>
	/// 创建匹配data
	/// </summary>
	public static GameLevelTaskMatchResultData create(int startIndex,int needLen)
	{
		// Sets only the start index and the target length; matchLen and realMatchLen start at 0
		// and the field initializers supply the collections.
		var v=new GameLevelTaskMatchResultData();
		v.startIndex=startIndex;
		v.needLen=needLen;

		return v;
	}
	
	/// <summary>
	/// 是否匹配成功
	/// </summary>
	public bool isMatchSuccess()
	{
		// A list shorter than needLen can never hold needLen entries equal to 1, so the method
		// exits early.
		if(matchResultList.length() < needLen)
		{
			return false;
		}
		// Counts entries equal to 1 from left to right and fails at the first 2. Example with
		// needLen 2 and list [1,0,1,0]: c goes 1, 1, then 2 at i=2, so realMatchLen becomes 3 and
		// true is returned. With [1,2,1] the 2 at i=1 returns false first.
		int c=0;
		for(int i=0;i<matchResultList.length();i++)
		{
			//颜色不匹配直接失败
			if(matchResultList.get(i) == 2)
			{
				return false;
			}
			if(matchResultList.get(i) == 1)
			{
				c++;
			}
			if(c>=needLen)
			{
				// realMatchLen is the number of entries consumed up to and including the one that
				// reached needLen; it changes only on success.
				realMatchLen = i+1;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 返回连续个数
	/// 计算到第几个可以使用
	/// </summary>
	public int countMatchSuccessLen()
	{
		// Runs the same scan as isMatchSuccess but returns how many 1 entries were found while the
		// match is still incomplete. It returns 0 both on a 2 and once needLen is reached. Example
		// with needLen 3: [1,0,1] gives 2, [1,1,1] gives 0 and [1,2] gives 0.
		int c=0;
		for(int i=0;i<matchResultList.length();i++)
		{
			//颜色不匹配直接失败
			if(matchResultList.get(i) == 2)
			{
				return 0;
			}
			if(matchResultList.get(i) == 1)
			{
				c++;
			}
			if(c>=needLen)
			{
				return 0;
			}
		}
		return c;
	}

	/// <summary>
	/// 是否已经匹配满
	/// </summary>
	public bool isMacthFull()
	{
		// The check uses matchLen, which counts added entries other than 3, not how many of them
		// equal 1.
		return matchLen>=needLen;
	}

	/// <summary>
	/// 添加数据
	/// </summary>
	/// <param name="fromIndex">来自某条index</param>
	/// <param name="matchResult">0:不匹配,1:匹配,2:颜色不匹配</param>
	public void addData(int fromIndex,int matchResult)
	{
		// A result of 3 is stored in the list but not counted in matchLen. Example: addData(5,1)
		// then addData(5,3) gives matchLen 1 and matchNumDic[5] = 2, and the list ends with 1,3.
		if(matchResult != 3)
		{
			matchLen ++;
		}

		// The per-source counter is seeded with 0 so that the increment below starts from a known
		// value.
		if(!matchNumDic.contains(fromIndex))
		{
			matchNumDic.put(fromIndex,0);
		}
		matchNumDic.put(fromIndex,matchNumDic.get(fromIndex) + 1);

		matchResultList.add(matchResult);
	}

	/// <summary>
	/// 回退数据
	/// </summary>
	public void revertData(int fromIndex)
	{
		// An unknown source index is ignored.
		if(!matchNumDic.contains(fromIndex))
		{
			return;
		}
		int c = matchNumDic.get(fromIndex);
		// Removes the last c list entries, assuming this source's entries are the most recent
		// ones, so reverts must run in the reverse order of the addData calls from different
		// sources. Continuing the addData example, revertData(5) removes 3 (no change) and then 1,
		// bringing matchLen back to 0.
		for(int i=0;i<c;i++)
		{
			var matchResult = matchResultList.remove(matchResultList.length()-1);
			if(matchResult != 3)
			{
				matchLen--;
			}
		}
		// The source's key is dropped so that a later addData for it counts from 0 again.
		matchNumDic.remove(fromIndex);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Reads the same field order as the simple reader, wrapped in startReadObj and endReadObj
		// with the value returned by the start call. It must mirror toWriteBytesFull.
		int star=stream.startReadObj();
	
		startIndex=stream.readInt();
		{
			int len=stream.readLen();
			if(matchResultList!=null)
			{
				matchResultList.clear();
				matchResultList.ensureCapacity(len);
			}
			else
			{
				matchResultList=new IntList();
			}
			
			for(int i_=len-1;i_>=0;--i_)
			{
				int v;
				v=stream.readInt();
				matchResultList.add(v);
			}
		}
		
		needLen=stream.readInt();
		
		matchLen=stream.readInt();
		
		realMatchLen=stream.readInt();
		
		{
			int len=stream.readLen();
			if(matchNumDic!=null)
			{
				matchNumDic.clear();
				matchNumDic.ensureCapacity(len);
			}
			else
			{
				matchNumDic=new IntIntMap(len);
			}
			
			for(int i=len-1;i>=0;--i)
			{
				int key;
				key=stream.readInt();
				
				int val;
				val=stream.readInt();
				
				matchNumDic.put(key,val);
			}
		}
		
		stream.endReadObj(star);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Writes the same sequence as toWriteBytesSimple between startWriteObj and endWriteObj,
		// passing back the position returned by the start call.
		int pos=stream.startWriteObj();
		
		stream.writeInt(startIndex);
		if(matchResultList!=null)
		{
			stream.writeLen(matchResultList.size());
			if(!matchResultList.isEmpty())
			{
				int[] values=matchResultList.getValues();
				int v1;
				
				for(int i1=0,len1=matchResultList.length();i1<len1;++i1)
				{
					v1=values[i1];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("matchResultList");
		}
		
		stream.writeInt(needLen);
		
		stream.writeInt(matchLen);
		
		stream.writeInt(realMatchLen);
		
		if(matchNumDic!=null)
		{
			stream.writeLen(matchNumDic.size());
			if(!matchNumDic.isEmpty())
			{
				int freeVal=matchNumDic.getFreeValue();
				var keys=matchNumDic.getKeys();
				var values=matchNumDic.getValues();
				int k1;
				int v1;
				for(int i1=keys.Length - 1;i1 >= 0;--i1)
				{
					k1=keys[i1];
					
					if(k1!=freeVal)
					{
						v1=values[i1];
						
						stream.writeInt(k1);
						stream.writeInt(v1);
					}
				}
			}
		}
		else
		{
			nullObjError("matchNumDic");
		}
		
		stream.endWriteObj(pos);
	}
	
	
	/// <summary>
	/// 注销(回池前)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Zeroes the counters and nulls both collections before pooling; initDefault recreates the
		// collections for reuse.
		startIndex=0;
		
		matchResultList=null;

		needLen=0;
		
		matchLen=0;
		
		realMatchLen=0;
		
		matchNumDic=null;
	}
}
