/*
 * Holds the state of a colour-guessing round: a score, a minimum guess count, the current answer
 * as a list of ints, and a list of answer lists. The full and simple stream methods both write
 * answerList, then everyAnswerList, then minGuessTimes and score, which is the reverse of the
 * declaration order, and each reader must follow that order. Lists go out as a length followed by
 * their values, with no null flag, so both lists and every inner list must be non-null when
 * written. Copy, equality, text dump and release walk the same four fields, handling the nested
 * list one level deeper each time.
 */
using ShineEngine;

/// <summary>猜·猜颜色玩法一数据</summary>
public class GuessColorFunOneData:BaseData
{
	/// <summary>得分</summary>
	public int score;
	/// <summary>最小猜的次数</summary>
	public int minGuessTimes;
	/// <summary>每个颜色答案列表</summary>
	public SList<IntList> everyAnswerList;
	/// <summary>当前颜色答案列表</summary>
	public IntList answerList;

	/// <summary>
	/// The constructor stores this value into the inherited _dataID, so every instance carries it.
	/// </summary>
	public const int dataID=6272;
	 
	public GuessColorFunOneData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName(){return "GuessColorFunOneData";}
	///<summary>读取全部属性数据到输出流(包括父类)</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Paired with endReadObj below; every read between the two belongs to this object.
		int _dataLen=stream.startReadObj();
		{
			// An existing answerList is cleared and reused rather than replaced, so any holder of
			// that reference sees the new contents. The loop only counts; add appends, so values
			// keep stream order. For example, length 3 followed by 4, 1, 7 gives [4, 1, 7].
			var _len=stream.readLen();
			if(answerList!=null)
			{answerList.clear();
				answerList.ensureCapacity(_len);}
			else
			{answerList=new IntList();}
			var _tabList=answerList;
			for(var _i=_len-1;_i>=0;--_i)
			{var _v=stream.readInt();
				_tabList.add(_v);
			}
		}
		{
			// The outer list is reused in the same way as answerList, but each inner IntList is
			// always newly created. For [[1, 2], []] the stream carries 2, then 2, 1, 2, then 0.
			var _len=stream.readLen();
			if(everyAnswerList!=null)
			{everyAnswerList.clear();
				everyAnswerList.ensureCapacity(_len);}
			else
			{everyAnswerList=new SList<IntList>();}
			var _tabList=everyAnswerList;
			for(var _i=_len-1;_i>=0;--_i)
			{
				var _len1=stream.readLen();
				var _v=new IntList();
				var _tabList1=_v;
				for(var _i1=_len1-1;_i1>=0;--_i1)
				{var _v1=stream.readInt();
					_tabList1.add(_v1);
				}
				_tabList.add(_v);
			}
		}
		// minGuessTimes comes before score, mirroring toWriteBytesFull.
		minGuessTimes=stream.readInt();
		score=stream.readInt();
		stream.endReadObj(_dataLen);
	}
	///<summary>写入全部属性数据到输出流(包括父类)</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _dataPos=stream.startWriteObj();
		// The length is written even for an empty list, so an empty answerList costs only the
		// length 0. A null list goes to nullObjError and writes nothing, since the format has no
		// null flag.
		if(answerList!=null)
		{var _len=answerList.size();
			stream.writeLen(_len);
			if(!answerList.isEmpty())
			{var _values=answerList.getValues();for(int _i=0,_len1=answerList.length();_i<_len1;++_i){var v=_values[_i];
				stream.writeInt(v);
			}}
		}
		else
		{
			nullObjError("answerList");
		}
		if(everyAnswerList!=null)
		{var _len=everyAnswerList.size();
			stream.writeLen(_len);
			if(!everyAnswerList.isEmpty())
			{var _values=everyAnswerList.getValues();for(int _i=0,_len1=everyAnswerList.length();_i<_len1;++_i){var v=_values[_i];
				// Each inner list is written the same way, as a length plus its values. A null
				// inner list goes to nullObjError instead.
				if(v!=null)
				{var _len2=v.size();
					stream.writeLen(_len2);
					if(!v.isEmpty())
					{var _values1=v.getValues();for(int _i1=0,_len3=v.length();_i1<_len3;++_i1){var v1=_values1[_i1];
						stream.writeInt(v1);
					}}
				}
				else
				{
					nullObjError("everyAnswerListV");
				}
			}}
		}
		else
		{
			nullObjError("everyAnswerList");
		}
		stream.writeInt(minGuessTimes);
		stream.writeInt(score);
		stream.endWriteObj(_dataPos);
	}
	///<summary>读取简版属性数据到输出流(只包括自己)</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Uses the same layout and list reuse as toReadBytesFull, only without the object bracket.
		var _len=stream.readLen();
		if(answerList!=null)
		{answerList.clear();
			answerList.ensureCapacity(_len);}
		else
		{answerList=new IntList();}
		var _tabList=answerList;
		for(var _i=_len-1;_i>=0;--_i)
		{var _v=stream.readInt();
			_tabList.add(_v);
		}
		var _len1=stream.readLen();
		if(everyAnswerList!=null)
		{everyAnswerList.clear();
			everyAnswerList.ensureCapacity(_len1);}
		else
		{everyAnswerList=new SList<IntList>();}
		var _tabList1=everyAnswerList;
		for(var _i1=_len1-1;_i1>=0;--_i1)
		{
			var _len2=stream.readLen();
			var _v=new IntList();
			var _tabList2=_v;
			for(var _i2=_len2-1;_i2>=0;--_i2)
			{var _v1=stream.readInt();
				_tabList2.add(_v1);
			}
			_tabList1.add(_v);
		}
		minGuessTimes=stream.readInt();
		score=stream.readInt();
	}
	///<summary>写入简版属性数据到输出流(只包括自己)</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as toWriteBytesFull without startWriteObj and endWriteObj; keep it in step
		// with toReadBytesSimple.
		if(answerList!=null)
		{var _len=answerList.size();
			stream.writeLen(_len);
			if(!answerList.isEmpty())
			{var _values=answerList.getValues();for(int _i=0,_len1=answerList.length();_i<_len1;++_i){var v=_values[_i];
				stream.writeInt(v);
			}}
		}
		else
		{
			nullObjError("answerList");
		}
		if(everyAnswerList!=null)
		{var _len=everyAnswerList.size();
			stream.writeLen(_len);
			if(!everyAnswerList.isEmpty())
			{var _values=everyAnswerList.getValues();for(int _i=0,_len1=everyAnswerList.length();_i<_len1;++_i){var v=_values[_i];
				if(v!=null)
				{var _len2=v.size();
					stream.writeLen(_len2);
					if(!v.isEmpty())
					{var _values1=v.getValues();for(int _i1=0,_len3=v.length();_i1<_len3;++_i1){var v1=_values1[_i1];
						stream.writeInt(v1);
					}}
				}
				else
				{
					nullObjError("everyAnswerListV");
				}
			}}
		}
		else
		{
			nullObjError("everyAnswerList");
		}
		stream.writeInt(minGuessTimes);
		stream.writeInt(score);
	}
	///<summary>复制(潜拷贝)(非NaN的属性)</summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GuessColorFunOneData))
			return;
		GuessColorFunOneData mData=(GuessColorFunOneData)data;
		// Both lists are shared by reference, so changing one instance's lists after a shadow copy
		// changes the other's too.
		answerList=mData.answerList;
		everyAnswerList=mData.everyAnswerList;
		minGuessTimes=mData.minGuessTimes;
		score=mData.score;
	}
	///<summary>复制(深拷贝)(全部)</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is GuessColorFunOneData)) return;
		GuessColorFunOneData mData=(GuessColorFunOneData)data;
		// Values are copied element by element into this instance's own list, which is reused when
		// present, so the result shares no list with the source.
		if(mData.answerList!=null)
		{
			if(answerList!=null)
			{
				answerList.clear();
				answerList.ensureCapacity(mData.answerList.size());
			}
			else
			{
				answerList=new IntList();
			}
			var candidate=answerList;
			if(!mData.answerList.isEmpty())
			{var _values=mData.answerList.getValues();for(int _i=0,_len=mData.answerList.length();_i<_len;++_i){var v=_values[_i];
				candidate.add(v);
			}}
		}
		else
		{
			answerList=null;
			nullObjError("answerList");
		}
		if(mData.everyAnswerList!=null)
		{
			if(everyAnswerList!=null)
			{
				everyAnswerList.clear();
				everyAnswerList.ensureCapacity(mData.everyAnswerList.size());
			}
			else
			{
				everyAnswerList=new SList<IntList>();
			}
			var candidate=everyAnswerList;
			if(!mData.everyAnswerList.isEmpty())
			{var _values=mData.everyAnswerList.getValues();for(int _i=0,_len=mData.everyAnswerList.length();_i<_len;++_i){var v=_values[_i];
				// Each inner list is copied into a new IntList. A null inner list is appended as
				// null after nullObjError, which keeps the outer length equal to the source's.
				IntList v1;
				if(v!=null)
				{
					v1=new IntList();
					var candidate1=v1;
					if(!v.isEmpty())
					{var _values1=v.getValues();for(int _i1=0,_len1=v.length();_i1<_len1;++_i1){var v2=_values1[_i1];
						candidate1.add(v2);
					}}
				}
				else
				{
					v1=null;
					nullObjError("everyAnswerListU");
				}
				candidate.add(v1);
			}}
		}
		else
		{
			everyAnswerList=null;
			nullObjError("everyAnswerList");
		}
		minGuessTimes=mData.minGuessTimes;
		score=mData.score;
	}
	///<summary>是否数据一致</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so callers must pass a GuessColorFunOneData. Lists are
		// compared by size first and then element by element; two null lists count as equal.
		GuessColorFunOneData mData=(GuessColorFunOneData)data;
		if(mData.answerList!=null)
		{
			if(answerList==null)
				return false;
			if(answerList.size()!=mData.answerList.size())
				return false;
			{
				var t=answerList;
				var o=mData.answerList;
				for(int _i=t.size()-1;_i>=0;--_i)
				{
					
					var v=t.get(_i);
					var v1=o.get(_i);
					if(v!=v1)
						return false;
				}
			}
		}
		else if(answerList!=null)
			return false;
		if(mData.everyAnswerList!=null)
		{
			if(everyAnswerList==null)
				return false;
			if(everyAnswerList.size()!=mData.everyAnswerList.size())
				return false;
			{
				var t=everyAnswerList;
				var o=mData.everyAnswerList;
				for(int _i=t.size()-1;_i>=0;--_i)
				{
					
					var v=t.get(_i);
					var v2=o.get(_i);
					// Inner lists follow the same rule: both null counts as equal, one null does
					// not, and otherwise the sizes and then each int must match.
					if(v2!=null)
					{
						if(v==null)
							return false;
						if(v.size()!=v2.size())
							return false;
						{
							var t1=v;
							var o1=v2;
							for(int _i1=t1.size()-1;_i1>=0;--_i1)
							{
								
								var v1=t1.get(_i1);
								var v3=o1.get(_i1);
								if(v1!=v3)
									return false;
							}
						}
					}
					else if(v!=null)
						return false;
				}
			}
		}
		else if(everyAnswerList!=null)
			return false;
		if(minGuessTimes!=mData.minGuessTimes)
			return false;
		if(score!=mData.score)
			return false;
		return true;
	}
	///<summary>自身数据写入字符串</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Output looks like answerList:List<int>(2), followed by a braced block with one
		// index:value line per element, such as 0:4 and 1:1. A null list prints List<int>=null.
		writer.writeTabs();
		writer.sb.Append("answerList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(answerList!=null)
		{
			var t=answerList;
			var _len = t.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _i=0;_i<_len;++_i)
			{
				var v=t.get(_i);
				writer.writeTabs();
				writer.sb.Append(_i);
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
		writer.sb.Append("everyAnswerList");
		writer.sb.Append(':');
		writer.sb.Append("List<IntList>");
		// Nested lists appear as indexed List<int>(n) blocks inside the outer braces, with =null
		// for a null inner list.
		if(everyAnswerList!=null)
		{
			var t=everyAnswerList;
			var _len = t.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _i=0;_i<_len;++_i)
			{
				var v=t.get(_i);
				writer.writeTabs();
				writer.sb.Append(_i);
				writer.sb.Append(':');
				writer.sb.Append("List<int>");
				if(v!=null)
				{
					var t1=v;
					var _len1 = t1.size();
					writer.sb.Append('(');
					writer.sb.Append(_len1);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					for(int _i1=0;_i1<_len1;++_i1)
					{
						var v1=t1.get(_i1);
						writer.writeTabs();
						writer.sb.Append(_i1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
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
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("minGuessTimes");
		writer.sb.Append(':');
		writer.sb.Append(minGuessTimes);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
	}

	/// <summary>初始化初值</summary>
	public override void initDefault()
	{
		// Starts both lists empty so the writers find non-null lists; score and minGuessTimes keep
		// their default 0.
		answerList=new IntList();
		everyAnswerList=new SList<IntList>();
	}

	/// <summary>回收到池</summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops both list references rather than clearing the lists, and zeroes the counters
		// before pooling.
		answerList=null;
		everyAnswerList=null;
		minGuessTimes=0;
		score=0;
	}
}
