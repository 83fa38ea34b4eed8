/*
 * Carries one record with a round counter, a set of round-reward ints, two jagged arrays (int
 * gridS and bool excavatedS), an open flag and a selected index, and implements the ShineEngine
 * BaseData hooks for it. Each read method matches its write method field for field, in the order
 * rounds, roundsRewardList, gridS, excavatedS, isOpen, selectIndex. That order differs from the
 * declaration order, so a new field must go at the same position in all four methods.
 * toReadBytesFull pairs with toWriteBytesFull, which bracket the fields with object markers, and
 * toReadBytesSimple pairs with toWriteBytesSimple, which do not. Copy, equality and the debug
 * string walk the same fields, and initDefault and toRelease set the reference fields to empty
 * values or to null.
 */
using System;
using ShineEngine;

/// <summary>
/// 挖掘地图数据(auto generated)
/// </summary>
public class ExcavateMapData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6443;
	
	/// <summary>
	/// First value on the wire, sent as a single int with no range check; toRelease resets it to 0.
	/// </summary>
	public int rounds;
	
	/// <summary>
	/// Sent as a count followed by that many ints. Equality ignores order, and the write order
	/// follows the set's internal key array rather than insertion order.
	/// </summary>
	public IntSet roundsRewardList;
	
	/// <summary>
	/// Jagged array whose rows may differ in length; on the wire each row carries its own length
	/// after the outer count.
	/// </summary>
	public int[][] gridS;
	
	/// <summary>
	/// Written after excavatedS, not in declaration order.
	/// </summary>
	public bool isOpen;
	
	/// <summary>
	/// Last field on the wire, a plain int that nothing here checks against the grids.
	/// </summary>
	public int selectIndex;
	
	/// <summary>
	/// Same jagged layout as gridS but holding bools; nothing in this class makes its row count or
	/// row lengths match gridS.
	/// </summary>
	public bool[][] excavatedS;
	
	public ExcavateMapData()
	{
		// Sets the inherited _dataID to this class's constant, 6443.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 数据类名字
	/// </summary>
	public override string getDataClassName()
	{
		// Returned as a literal, so renaming the class does not change this string.
		return "ExcavateMapData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is handed to endReadObj after selectIndex, so the two calls
		// bracket every field read here.
		int _off1=stream.startReadObj();
		rounds=stream.readInt();
		
		int len=stream.readLen();
		// An existing set is reused: it is cleared so no stale keys survive, then its capacity is
		// raised to len. A null field gets a fresh IntSet instead.
		if(roundsRewardList!=null)
		{
			roundsRewardList.clear();
			roundsRewardList.ensureCapacity(len);
		}
		else
		{
			roundsRewardList=new IntSet();
		}
		IntSet roundsRewardListT=this.roundsRewardList;
		
		int roundsRewardListT_key;
		// The loop counts down only to run len times and never uses i, so keys are added in stream
		// order.
		for(int i=len - 1;i >= 0;--i)
		{
			roundsRewardListT_key=stream.readInt();
			roundsRewardListT.add(roundsRewardListT_key);//reads
		}
		
		
		int _len2=stream.readLen();
		// The outer array is kept only when its length already equals _len2 and is otherwise
		// reallocated. Rows are always newly allocated below, so a row array held elsewhere is
		// never overwritten.
		if(gridS==null || gridS.Length!=_len2)
		{
			gridS=new int[_len2][];
		}
		int[][] gridST=gridS;
		
		for(int _i2=0;_i2<_len2;++_i2)
		{
			
			// Each row starts with its own length. For example, rows [1,2] and [3] arrive as 2,
			// then 2,1,2, then 1,3.
			int _len3=stream.readLen();
			int[] gridST_val;
			gridST[_i2]=gridST_val=new int[_len3];
			{
				for(int _i3=0;_i3<_len3;++_i3)
				{
					int gridST_val_k=stream.readInt();
					gridST_val[_i3]=gridST_val_k;//read Arr simple
				}
				
			}
		}
		
		
		int _len4=stream.readLen();
		// Same reuse rule as gridS: the outer array survives only on an equal length, and rows are
		// always new.
		if(excavatedS==null || excavatedS.Length!=_len4)
		{
			excavatedS=new bool[_len4][];
		}
		bool[][] excavatedST=excavatedS;
		
		for(int _i4=0;_i4<_len4;++_i4)
		{
			
			int _len5=stream.readLen();
			bool[] excavatedST_val;
			excavatedST[_i4]=excavatedST_val=new bool[_len5];
			{
				for(int _i5=0;_i5<_len5;++_i5)
				{
					bool excavatedST_val_k=stream.readBoolean();
					excavatedST_val[_i5]=excavatedST_val_k;//read Arr simple
				}
				
			}
		}
		// isOpen and selectIndex come after both arrays, in the same order toWriteBytesFull emits
		// them.
		isOpen=stream.readBoolean();
		
		selectIndex=stream.readInt();
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Wraps the fields between startWriteObj and endWriteObj, mirroring toReadBytesFull; the
		// field order must stay identical to the reader's.
		int _off1=stream.startWriteObj();
		stream.writeInt(this.rounds);
		// A null set calls nullObjError and writes nothing for this field, not even a count.
		if(this.roundsRewardList!=null)
		{
			// The count is size(). The loop below writes only the slots of the backing key array
			// that hold a stored key, which is the size() keys.
			stream.writeLen(this.roundsRewardList.size());
			
			if(!this.roundsRewardList.isEmpty())
			{
				IntSet roundsRewardListT=this.roundsRewardList;
				int roundsRewardListT_key;
				// Slots equal to getFreeValue() are empty and are skipped. Walking from the last
				// slot to the first makes the wire order follow the set's internal layout, not
				// insertion order.
				int tempFreeVal=roundsRewardListT.getFreeValue();
				
				int[] roundsRewardListT_keys=this.roundsRewardList.getKeys();
				
				for(int roundsRewardListT_i=roundsRewardListT_keys.Length-1;roundsRewardListT_i >= 0;--roundsRewardListT_i)
				{
					if((roundsRewardListT_key=roundsRewardListT_keys[roundsRewardListT_i])!=tempFreeVal)
					{
						stream.writeInt(roundsRewardListT_key);
					}
				}
				
			}
		}
		else
		{
			nullObjError("roundsRewardList");
		}
		
		if(this.gridS!=null)
		{
			int[][] gridST=this.gridS;
			int gridST_len=gridST.Length;
			
			stream.writeLen(gridST_len);
			
			for(int gridST_i=0,gridST_len2=gridST.Length;gridST_i < gridST_len2;++gridST_i)
			{
				// A null row calls nullObjError("gridSV") and writes nothing for that row, not
				// even a length.
				int[] gridST_val=(int[])gridST[gridST_i];
				if(gridST_val!=null)
				{
					int[] gridST_val_arr=(int[])gridST_val;
					int gridST_val_arr_len=gridST_val_arr.Length;
					
					stream.writeLen(gridST_val_arr_len);
					
					for(int gridST_val_arr_i=0,gridST_val_arr_len2=gridST_val_arr.Length;gridST_val_arr_i < gridST_val_arr_len2;++gridST_val_arr_i)
					{
						int gridST_val_arr_k=(int)gridST_val_arr[gridST_val_arr_i];
						stream.writeInt(gridST_val_arr_k);
					}
				}
				else
				{
					nullObjError("gridSV");
				}
			}
			
		}
		else
		{
			nullObjError("gridS");
		}
		
		if(this.excavatedS!=null)
		{
			bool[][] excavatedST=this.excavatedS;
			int excavatedST_len=excavatedST.Length;
			
			stream.writeLen(excavatedST_len);
			
			for(int excavatedST_i=0,excavatedST_len2=excavatedST.Length;excavatedST_i < excavatedST_len2;++excavatedST_i)
			{
				// Same per-row handling as gridS: a length, then one writeBoolean per cell, with
				// nullObjError("excavatedSV") for a null row.
				bool[] excavatedST_val=(bool[])excavatedST[excavatedST_i];
				if(excavatedST_val!=null)
				{
					bool[] excavatedST_val_arr=(bool[])excavatedST_val;
					int excavatedST_val_arr_len=excavatedST_val_arr.Length;
					
					stream.writeLen(excavatedST_val_arr_len);
					
					for(int excavatedST_val_arr_i=0,excavatedST_val_arr_len2=excavatedST_val_arr.Length;excavatedST_val_arr_i < excavatedST_val_arr_len2;++excavatedST_val_arr_i)
					{
						bool excavatedST_val_arr_k=(bool)excavatedST_val_arr[excavatedST_val_arr_i];
						stream.writeBoolean(excavatedST_val_arr_k);
					}
				}
				else
				{
					nullObjError("excavatedSV");
				}
			}
			
		}
		else
		{
			nullObjError("excavatedS");
		}
		// Worked example: rounds=2, set {5}, gridS=[[1,2]], excavatedS=[[true]], isOpen=true,
		// selectIndex=1 emits 2, then 1,5, then 1, 2,1,2, then 1, 1,true, then true, then 1.
		stream.writeBoolean(this.isOpen);
		stream.writeInt(this.selectIndex);
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Same field order, reuse rules and per-row lengths as toReadBytesFull, but without
	/// startReadObj/endReadObj; it reads what toWriteBytesSimple writes.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.rounds=stream.readInt();
		
		int len=stream.readLen();
		// Reuses or creates the set exactly as toReadBytesFull does, so a released instance with a
		// null set can still be read into.
		if(roundsRewardList!=null)
		{
			roundsRewardList.clear();
			roundsRewardList.ensureCapacity(len);
		}
		else
		{
			roundsRewardList=new IntSet();
		}
		IntSet roundsRewardListT=this.roundsRewardList;
		
		int roundsRewardListT_key;
		for(int i=len - 1;i >= 0;--i)
		{
			roundsRewardListT_key=stream.readInt();
			roundsRewardListT.add(roundsRewardListT_key);//reads
		}
		
		
		int _len2=stream.readLen();
		// The outer array is reused only on an equal length; rows are always new arrays.
		if(gridS==null || gridS.Length!=_len2)
		{
			gridS=new int[_len2][];
		}
		int[][] gridST=gridS;
		
		for(int _i2=0;_i2<_len2;++_i2)
		{
			
			int _len3=stream.readLen();
			int[] gridST_val;
			gridST[_i2]=gridST_val=new int[_len3];
			{
				for(int _i3=0;_i3<_len3;++_i3)
				{
					int gridST_val_k=stream.readInt();
					gridST_val[_i3]=gridST_val_k;//read Arr simple
				}
				
			}
		}
		
		
		int _len4=stream.readLen();
		if(excavatedS==null || excavatedS.Length!=_len4)
		{
			excavatedS=new bool[_len4][];
		}
		bool[][] excavatedST=excavatedS;
		
		for(int _i4=0;_i4<_len4;++_i4)
		{
			
			int _len5=stream.readLen();
			bool[] excavatedST_val;
			excavatedST[_i4]=excavatedST_val=new bool[_len5];
			{
				for(int _i5=0;_i5<_len5;++_i5)
				{
					bool excavatedST_val_k=stream.readBoolean();
					excavatedST_val[_i5]=excavatedST_val_k;//read Arr simple
				}
				
			}
		}
		isOpen=stream.readBoolean();
		
		selectIndex=stream.readInt();
	}
	
	/// <summary>
	/// Same layout as toWriteBytesFull minus the object markers; keep it in step with
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.rounds);
		if(this.roundsRewardList!=null)
		{
			stream.writeLen(this.roundsRewardList.size());
			
			if(!this.roundsRewardList.isEmpty())
			{
				IntSet roundsRewardListT=this.roundsRewardList;
				int roundsRewardListT_key;
				// Skips empty slots of the key array, so only the size() stored keys follow the
				// count.
				int tempFreeVal=roundsRewardListT.getFreeValue();
				
				int[] roundsRewardListT_keys=this.roundsRewardList.getKeys();
				
				for(int roundsRewardListT_i=roundsRewardListT_keys.Length-1;roundsRewardListT_i >= 0;--roundsRewardListT_i)
				{
					if((roundsRewardListT_key=roundsRewardListT_keys[roundsRewardListT_i])!=tempFreeVal)
					{
						stream.writeInt(roundsRewardListT_key);
					}
				}
				
			}
		}
		else
		{
			nullObjError("roundsRewardList");
		}
		
		if(this.gridS!=null)
		{
			int[][] gridST=this.gridS;
			int gridST_len=gridST.Length;
			
			stream.writeLen(gridST_len);
			
			for(int gridST_i=0,gridST_len2=gridST.Length;gridST_i < gridST_len2;++gridST_i)
			{
				int[] gridST_val=(int[])gridST[gridST_i];
				if(gridST_val!=null)
				{
					int[] gridST_val_arr=(int[])gridST_val;
					int gridST_val_arr_len=gridST_val_arr.Length;
					
					stream.writeLen(gridST_val_arr_len);
					
					for(int gridST_val_arr_i=0,gridST_val_arr_len2=gridST_val_arr.Length;gridST_val_arr_i < gridST_val_arr_len2;++gridST_val_arr_i)
					{
						int gridST_val_arr_k=(int)gridST_val_arr[gridST_val_arr_i];
						stream.writeInt(gridST_val_arr_k);
					}
				}
				else
				{
					nullObjError("gridSV");
				}
			}
			
		}
		else
		{
			nullObjError("gridS");
		}
		
		if(this.excavatedS!=null)
		{
			bool[][] excavatedST=this.excavatedS;
			int excavatedST_len=excavatedST.Length;
			
			stream.writeLen(excavatedST_len);
			
			for(int excavatedST_i=0,excavatedST_len2=excavatedST.Length;excavatedST_i < excavatedST_len2;++excavatedST_i)
			{
				bool[] excavatedST_val=(bool[])excavatedST[excavatedST_i];
				if(excavatedST_val!=null)
				{
					bool[] excavatedST_val_arr=(bool[])excavatedST_val;
					int excavatedST_val_arr_len=excavatedST_val_arr.Length;
					
					stream.writeLen(excavatedST_val_arr_len);
					
					for(int excavatedST_val_arr_i=0,excavatedST_val_arr_len2=excavatedST_val_arr.Length;excavatedST_val_arr_i < excavatedST_val_arr_len2;++excavatedST_val_arr_i)
					{
						bool excavatedST_val_arr_k=(bool)excavatedST_val_arr[excavatedST_val_arr_i];
						stream.writeBoolean(excavatedST_val_arr_k);
					}
				}
				else
				{
					nullObjError("excavatedSV");
				}
			}
			
		}
		else
		{
			nullObjError("excavatedS");
		}
		stream.writeBoolean(this.isOpen);
		stream.writeInt(this.selectIndex);
	}
	
	/// <summary>
	/// 复制(浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type is ignored silently and this object stays unchanged.
		if(!(data is ExcavateMapData))
		{
			return;
		}
		
		ExcavateMapData mData=(ExcavateMapData)data;
		
		this.rounds=mData.rounds;
		// Reference assignment: afterwards both objects share the same set and arrays, so mutating
		// one's set or a grid row also changes the other.
		this.roundsRewardList=mData.roundsRewardList;
		this.gridS=mData.gridS;
		this.excavatedS=mData.excavatedS;
		this.isOpen=mData.isOpen;
		this.selectIndex=mData.selectIndex;
	}
	
	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// Silently does nothing for a source of another type, as toShadowCopy does.
		if(!(data is ExcavateMapData))
		{
			return;
		}
		
		ExcavateMapData mData=(ExcavateMapData)data;
		
		this.rounds=mData.rounds;
		// The target set is cleared and refilled key by key, so it ends with the same keys as the
		// source without sharing its instance.
		if(mData.roundsRewardList!=null)
		{
			if(this.roundsRewardList!=null)
			{
				this.roundsRewardList.clear();
				this.roundsRewardList.ensureCapacity(mData.roundsRewardList.size());
			}
			else
			{
				this.roundsRewardList=new IntSet();
			}
			IntSet roundsRewardListT=this.roundsRewardList;
			
			if(!mData.roundsRewardList.isEmpty())
			{
				int roundsRewardListT_key;
				IntSet roundsRewardListS=mData.roundsRewardList;
				// Only non-free slots of the source's key array are copied, which gives exactly
				// the source's keys.
				int tempFreeVal=roundsRewardListS.getFreeValue();
				
				int[] roundsRewardListT_keys=roundsRewardListS.getKeys();
				
				for(int roundsRewardListT_i=roundsRewardListT_keys.Length-1;roundsRewardListT_i >= 0;--roundsRewardListT_i)
				{
					if((roundsRewardListT_key=roundsRewardListT_keys[roundsRewardListT_i])!=tempFreeVal)
					{
						int roundsRewardListT_val;
						roundsRewardListT.add(roundsRewardListT_val=roundsRewardListT_key);
					}
				}
				
			}
		}
		else
		{
			// A null source field makes this field null as well, and nullObjError is then called.
			this.roundsRewardList=null;
			nullObjError("roundsRewardList");
		}
		
		if(mData.gridS!=null)
		{
			int[][] gridSS=mData.gridS;
			int gridST_len=gridSS.Length;
			
			// The outer array is reused when the lengths match, but every row is rebuilt, so no
			// row array is shared with the source.
			if(this.gridS==null || this.gridS.Length!=gridST_len)
			{
				this.gridS=new int[gridST_len][];
			}
			int[][] gridST=this.gridS;
			
			for(int gridST_i=0;gridST_i < gridST_len;++gridST_i)
			{
				int[] gridST_val;
				int[] gridSS_val;
				if((gridSS_val=(int[])gridSS[gridST_i])!=null)
				{
					int[] gridSS_val_arr=(int[])gridSS_val;
					int gridST_val_arr_len=gridSS_val_arr.Length;
					
					int[] gridST_val_arr;
					gridST_val=gridST_val_arr=new int[gridST_val_arr_len];
					// Array.Copy into a new row gives an independent copy; a null source row stays
					// null at the same index.
					Array.Copy(gridSS_val_arr,0,gridST_val_arr,0,gridST_val_arr_len);
				}
				else
				{
					gridST_val=null;
					nullObjError("gridSU");
				}
				gridST[gridST_i]=gridST_val;
			}
		}
		else
		{
			// A null source array nulls this field too, matching the set's handling.
			this.gridS=null;
			nullObjError("gridS");
		}
		
		if(mData.excavatedS!=null)
		{
			bool[][] excavatedSS=mData.excavatedS;
			int excavatedST_len=excavatedSS.Length;
			
			if(this.excavatedS==null || this.excavatedS.Length!=excavatedST_len)
			{
				this.excavatedS=new bool[excavatedST_len][];
			}
			bool[][] excavatedST=this.excavatedS;
			
			for(int excavatedST_i=0;excavatedST_i < excavatedST_len;++excavatedST_i)
			{
				bool[] excavatedST_val;
				bool[] excavatedSS_val;
				if((excavatedSS_val=(bool[])excavatedSS[excavatedST_i])!=null)
				{
					bool[] excavatedSS_val_arr=(bool[])excavatedSS_val;
					int excavatedST_val_arr_len=excavatedSS_val_arr.Length;
					
					bool[] excavatedST_val_arr;
					// Bool rows are copied cell by cell into a new array, which is as independent
					// as the Array.Copy used for gridS.
					excavatedST_val=excavatedST_val_arr=new bool[excavatedST_val_arr_len];
					for(int excavatedST_val_arr_i=0;excavatedST_val_arr_i < excavatedST_val_arr_len;excavatedST_val_arr_i++)
					{
						bool excavatedST_val_arr_v;
						excavatedST_val_arr[excavatedST_val_arr_i]=excavatedST_val_arr_v=(bool)excavatedSS_val_arr[excavatedST_val_arr_i];
					}
				}
				else
				{
					excavatedST_val=null;
					nullObjError("excavatedSU");
				}
				excavatedST[excavatedST_i]=excavatedST_val;
			}
		}
		else
		{
			this.excavatedS=null;
			nullObjError("excavatedS");
		}
		this.isOpen=mData.isOpen;
		this.selectIndex=mData.selectIndex;
	}
	
	/// <summary>
	/// 是否全等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so data must be an ExcavateMapData; any other BaseData type
		// throws InvalidCastException.
		ExcavateMapData mData=(ExcavateMapData)data;
		
		if(this.rounds!=mData.rounds)
			return false;
		
		if(mData.roundsRewardList!=null)
		{
			if(this.roundsRewardList==null)
				return false;
			
			// Sets compare by size first, then by whether each of this set's keys is in the other.
			// Order is irrelevant, so {1,2} equals {2,1}.
			if(this.roundsRewardList.size()!=mData.roundsRewardList.size())
				return false;
			
			IntSet tCompareMap=mData.roundsRewardList;
			
			if(!this.roundsRewardList.isEmpty())
			{
				IntSet roundsRewardListT=this.roundsRewardList;
				int roundsRewardListT_key;
				int tempFreeVal=roundsRewardListT.getFreeValue();
				
				int[] roundsRewardListT_keys=this.roundsRewardList.getKeys();
				
				for(int roundsRewardListT_i=roundsRewardListT_keys.Length-1;roundsRewardListT_i >= 0;--roundsRewardListT_i)
				{
					if((roundsRewardListT_key=roundsRewardListT_keys[roundsRewardListT_i])!=tempFreeVal)
					{
						// With equal sizes, every key of this set also being in the other means
						// the two hold the same keys.
						if(!tCompareMap.contains(roundsRewardListT_key))
							return false;
					}
				}
				
			}
		}
		else if(this.roundsRewardList!=null)
		{
			return false;
		}
		
		if(mData.gridS!=null)
		{
			if(this.gridS==null)
				return false;
			
			// Arrays compare by shape and content. Outer and row lengths must match, a null row
			// must be null at the same index in both, and cells compare position by position, so
			// [[1,2]] differs from [[2,1]].
			if(this.gridS.Length!=mData.gridS.Length)
				return false;
			
			int[][] gridST=this.gridS;
			int[][] gridSS=mData.gridS;
			
			for(int gridST_len=gridST.Length,gridST_i=0;gridST_i < gridST_len;++gridST_i)
			{
				int[] gridST_val=gridST[gridST_i];
				int[] gridSS_val=gridSS[gridST_i];
				
				if(gridSS_val!=null)
				{
					if(gridST_val==null)
						return false;
					
					if(gridST_val.Length!=gridSS_val.Length)
						return false;
					
					int[] compareArr=gridST_val;
					int[] compareArr2=gridSS_val;
					for(int compareArr_len=compareArr.Length,compareArr_i=0;compareArr_i < compareArr_len;++compareArr_i)
					{
						int gridST_val_k=(int)compareArr[compareArr_i];
						{
							int gridSS_val_k=(int)compareArr2[compareArr_i];
							if(gridST_val_k!=gridSS_val_k)
								return false;
						}
					}
				}
				else if(gridST_val!=null)
					return false;
			}
		}
		else if(this.gridS!=null)
		{
			return false;
		}
		
		if(mData.excavatedS!=null)
		{
			if(this.excavatedS==null)
				return false;
			
			// Same shape-and-cell comparison as gridS, applied to the bool rows.
			if(this.excavatedS.Length!=mData.excavatedS.Length)
				return false;
			
			bool[][] excavatedST=this.excavatedS;
			bool[][] excavatedSS=mData.excavatedS;
			
			for(int excavatedST_len=excavatedST.Length,excavatedST_i=0;excavatedST_i < excavatedST_len;++excavatedST_i)
			{
				bool[] excavatedST_val=excavatedST[excavatedST_i];
				bool[] excavatedSS_val=excavatedSS[excavatedST_i];
				
				if(excavatedSS_val!=null)
				{
					if(excavatedST_val==null)
						return false;
					
					if(excavatedST_val.Length!=excavatedSS_val.Length)
						return false;
					
					bool[] compareArr=excavatedST_val;
					bool[] compareArr2=excavatedSS_val;
					for(int compareArr_len=compareArr.Length,compareArr_i=0;compareArr_i < compareArr_len;++compareArr_i)
					{
						bool excavatedST_val_k=(bool)compareArr[compareArr_i];
						{
							bool excavatedSS_val_k=(bool)compareArr2[compareArr_i];
							if(excavatedST_val_k!=excavatedSS_val_k)
								return false;
						}
					}
				}
				else if(excavatedST_val!=null)
					return false;
			}
		}
		else if(this.excavatedS!=null)
		{
			return false;
		}
		
		// The scalar fields are checked last, after the more costly collection checks.
		if(this.isOpen!=mData.isOpen)
			return false;
		if(this.selectIndex!=mData.selectIndex)
			return false;
		return true;
	}
	
	/// <summary>
	/// 写入字符串形式(给human看的，一般debug用)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes one name:value line per field in wire order, with nested braced blocks for
		// collections; intended for reading by people, not for parsing.
		writer.writeTabs();
		writer.sb.Append("rounds");
		writer.sb.Append(':');
		writer.sb.Append(this.rounds);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("roundsRewardList");
		writer.sb.Append(':');
		// The set prints as roundsRewardList:Set<int>(n) followed by a braced block with one key
		// per line, or as Set<int>=null.
		writer.sb.Append("Set<int>");
		if(this.roundsRewardList!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.roundsRewardList.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!this.roundsRewardList.isEmpty())
			{
				IntSet roundsRewardListT=this.roundsRewardList;
				int roundsRewardListT_key;
				int tempFreeVal=roundsRewardListT.getFreeValue();
				
				int[] roundsRewardListT_keys=this.roundsRewardList.getKeys();
				
				for(int roundsRewardListT_i=roundsRewardListT_keys.Length-1;roundsRewardListT_i >= 0;--roundsRewardListT_i)
				{
					if((roundsRewardListT_key=roundsRewardListT_keys[roundsRewardListT_i])!=tempFreeVal)
					{
						writer.writeTabs();
						writer.sb.Append(roundsRewardListT_key);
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
		writer.sb.Append("gridS");
		writer.sb.Append(':');
		// Each row prints as index:Array<int>(n) with its own braced block of index:value lines.
		// For example, gridS=[[7]] shows a count of 1, then row 0 with a count of 1, then 0:7.
		writer.sb.Append("Array<int[]>");
		if(this.gridS!=null)
		{
			int[][] gridST=this.gridS;
			int gridST_len=gridST.Length;
			writer.sb.Append('(');
			writer.sb.Append(gridST_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int gridST_i=0;gridST_i < gridST_len;++gridST_i)
			{
				int[] gridST_val=(int[])gridST[gridST_i];
				writer.writeTabs();
				writer.sb.Append(gridST_i);
				writer.sb.Append(':');
				writer.sb.Append("Array<int>");
				if(gridST_val!=null)
				{
					int[] gridST_val_arr=(int[])gridST_val;
					int gridST_val_arr_len=gridST_val_arr.Length;
					writer.sb.Append('(');
					writer.sb.Append(gridST_val_arr_len);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					for(int gridST_val_arr_i=0;gridST_val_arr_i < gridST_val_arr_len;++gridST_val_arr_i)
					{
						int gridST_val_arr_v=(int)gridST_val_arr[gridST_val_arr_i];
						writer.writeTabs();
						writer.sb.Append(gridST_val_arr_i);
						writer.sb.Append(':');
						writer.sb.Append(gridST_val_arr_v);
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
		writer.sb.Append("excavatedS");
		writer.sb.Append(':');
		writer.sb.Append("Array<bool[]>");
		if(this.excavatedS!=null)
		{
			bool[][] excavatedST=this.excavatedS;
			int excavatedST_len=excavatedST.Length;
			writer.sb.Append('(');
			writer.sb.Append(excavatedST_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int excavatedST_i=0;excavatedST_i < excavatedST_len;++excavatedST_i)
			{
				bool[] excavatedST_val=(bool[])excavatedST[excavatedST_i];
				writer.writeTabs();
				writer.sb.Append(excavatedST_i);
				writer.sb.Append(':');
				writer.sb.Append("Array<bool>");
				if(excavatedST_val!=null)
				{
					bool[] excavatedST_val_arr=(bool[])excavatedST_val;
					int excavatedST_val_arr_len=excavatedST_val_arr.Length;
					writer.sb.Append('(');
					writer.sb.Append(excavatedST_val_arr_len);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					for(int excavatedST_val_arr_i=0;excavatedST_val_arr_i < excavatedST_val_arr_len;++excavatedST_val_arr_i)
					{
						bool excavatedST_val_arr_v=(bool)excavatedST_val_arr[excavatedST_val_arr_i];
						writer.writeTabs();
						writer.sb.Append(excavatedST_val_arr_i);
						writer.sb.Append(':');
						writer.sb.Append(excavatedST_val_arr_v);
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
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		// StringBuilder.Append(bool) writes True or False.
		writer.sb.Append(this.isOpen);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("selectIndex");
		writer.sb.Append(':');
		writer.sb.Append(this.selectIndex);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置默认值
	/// </summary>
	public override void initDefault()
	{
		// Gives the reference fields empty, non-null values so a write straight after does not
		// reach nullObjError. rounds, isOpen and selectIndex keep their current values.
		this.roundsRewardList=new IntSet();
		this.gridS=new int[0][];
		this.excavatedS=new bool[0][];
	}
	
	/// <summary>
	/// 回归到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the references rather than clearing the collections, so an object that shares them
		// through toShadowCopy keeps their contents. Afterwards initDefault or a read must run
		// before a write can succeed without nullObjError.
		this.rounds=0;
		this.roundsRewardList=null;
		this.gridS=null;
		this.excavatedS=null;
		this.isOpen=false;
		this.selectIndex=0;
	}
}
