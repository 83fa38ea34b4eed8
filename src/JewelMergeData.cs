/*
 * Holds one jewel-merge state and implements the BaseData hooks for it: a jagged int board, the
 * current ornament id, its progress array, a list of IntIntData web coordinates and a set of
 * rewarded ornament ids. Both byte forms write the fields in one fixed order: board, currOrnament,
 * progress, web list, rewarded set. Every reader must consume them in that same order, so a new
 * field has to go in the same spot in all four read and write methods. The full form wraps the
 * fields in start/end object markers and nests coordinates with the full calls, while the simple
 * form has no markers. toCopy makes a deep copy, toShadowCopy shares references, and toRelease
 * sets every field back to null or zero.
 */
using ShineEngine;

public class JewelMergeData:BaseData
{
	/// <summary>
	/// Type id for this class, copied into _dataID by the constructor; each class in this document
	/// uses a different value.
	/// </summary>
	public const int dataID=6387;
	
	/** 盘子 */
	public int[][] checkerboard;
	/** 当前生成的装饰物 */
	public int currOrnament;
	/** 当前装饰物进度 */
	public int[] currOrnamentProgress;
	/** 蜘蛛网坐标列表 */
	public SList<IntIntData> spiderWebXY;
	/** 已获取的装饰物集合 */
	public IntSet ornamentRewarded;
	
	public JewelMergeData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeData";
	}
	
	/// <summary>
	/// Reads in write order: the row count, then each row's length and ints, then currOrnament, the
	/// progress length and ints, the web count and entries, and finally the reward count and ids.
	/// Existing containers are reused where possible. The outer board and progress arrays are kept
	/// only when the length matches, and the list and set are cleared and resized.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here must be handed to endReadObj after the last field, matching
		// startWriteObj/endWriteObj in toWriteBytesFull.
		int _off1=stream.startReadObj();
		
		int len;
		
		len=stream.readLen();
		
		// The outer array is reused only when it has the same length, but every row is newly
		// allocated below, so no old row is ever shared with the new content.
		if(checkerboard==null || checkerboard.Length!=len)
		{
			checkerboard=new int[len][];
		}
		
		int[][] checkerboardT=checkerboard;
		int[] v1;
		
		for(int i=0;i<len;++i)
		{
			int len1;
			
			// Example: a board [[1,2],[3]] arrives as len 2, then len1 2 followed by 1 and 2, then
			// len1 1 followed by 3.
			len1=stream.readLen();
			v1=new int[len1];
			int[] v2=v1;
			
			for(int i1=0;i1<len1;++i1)
			{
				int v3;
				
				v3=stream.readInt();
				v2[i1]=v3;
			}
			
			checkerboardT[i]=v1;
		}
		
		currOrnament=stream.readInt();
		
		int lenP;
		int[] progressT;
		
		lenP=stream.readLen();
		
		if(currOrnamentProgress==null || currOrnamentProgress.Length!=lenP)
		{
			currOrnamentProgress=new int[lenP];
		}
		
		progressT=currOrnamentProgress;
		
		for(int i=0;i<lenP;++i)
		{
			int v4;
			
			v4=stream.readInt();
			progressT[i]=v4;
		}
		
		int len2;
		
		len2=stream.readLen();
		
		// Clearing keeps the same list object, so other holders of this reference see the freshly
		// read entries.
		if(spiderWebXY!=null)
		{
			spiderWebXY.clear();
			spiderWebXY.ensureCapacity(len2);
		}
		else
		{
			spiderWebXY=new SList<IntIntData>();
		}
		
		SList<IntIntData> spiderWebXYT=spiderWebXY;
		IntIntData v5;
		
		// Counting down only sets how many times the loop runs; add appends, so entries keep their
		// stream order.
		for(int i=len2-1;i>=0;--i)
		{
			BaseData v6=stream.readDataFullNotNull();
			
			if(v6!=null)
			{
				// An IntIntData instance is kept as read. Any other type is passed to
				// throwTypeReadError unless it is IntIntData or a base type of it, and is then
				// shadow-copied into a new IntIntData.
				if(v6 is IntIntData)
				{
					v5=(IntIntData)v6;
				}
				else
				{
					v5=new IntIntData();
					if(!v6.GetType().IsAssignableFrom(typeof(IntIntData))) stream.throwTypeReadError(typeof(IntIntData),v6.GetType());
					v5.shadowCopy(v6);
				}
			}
			else
			{
				v5=null;
			}
			
			spiderWebXYT.add(v5);
		}
		
		int len3;
		
		len3=stream.readLen();
		
		if(ornamentRewarded!=null)
		{
			ornamentRewarded.clear();
			ornamentRewarded.ensureCapacity(len3);
		}
		else
		{
			ornamentRewarded=new IntSet();
		}
		
		IntSet ornamentRewardedT=ornamentRewarded;
		
		// Runs len3 times, once per id in the stream; the writer emits ids in its internal
		// key-table order, not insertion order.
		for(int i=len3-1;i>=0;--i)
		{
			int v7;
			
			v7=stream.readInt();
			ornamentRewardedT.add(v7);
		}
		
		// Closes the object opened with _off1 at the top.
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// Emits exactly the sequence toReadBytesFull consumes. When a field or board row is null, its
	/// name is passed to nullObjError and nothing is written for it.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(checkerboard!=null)
		{
			int[][] checkerboardT=checkerboard;
			int[] v1;
			
			int len1;
			
			len1=checkerboardT.Length;
			stream.writeLen(len1);
			
			for(int i1=0, lenT1 = len1;i1 < lenT1;i1++)
			{
				v1=checkerboardT[i1];
				
				if(v1!=null)
				{
					int[] arr1;
					
					arr1=v1;
					int len2;
					
					len2=arr1.Length;
					stream.writeLen(len2);
					
					for(int i2=0, lenT2 = len2;i2 < lenT2;i2++)
					{
						int v2;
						
						v2=arr1[i2];
						stream.writeInt(v2);
					}
				}
				else
				{
					nullObjError("checkerboardV");
				}
			}
		}
		else
		{
			nullObjError("checkerboard");
		}
		
		// currOrnament sits between the board and the progress array in every form, so its
		// position must not move.
		stream.writeInt(currOrnament);
		
		if(currOrnamentProgress!=null)
		{
			int[] arr1;
			
			arr1=currOrnamentProgress;
			int len1;
			
			len1=arr1.Length;
			stream.writeLen(len1);
			
			for(int i1=0, lenT1 = len1;i1 < lenT1;i1++)
			{
				int v1;
				
				v1=arr1[i1];
				stream.writeInt(v1);
			}
		}
		else
		{
			nullObjError("currOrnamentProgress");
		}
		
		if(spiderWebXY!=null)
		{
			// The count is written before the entries, and each entry uses the full nested-data
			// form that readDataFullNotNull reads back.
			stream.writeLen(spiderWebXY.size());
			
			if(!spiderWebXY.isEmpty())
			{
				IntIntData[] val1Arr=spiderWebXY.getValues();
				IntIntData v1;
				
				for(int i1=0, lenT1 = spiderWebXY.length();i1 < lenT1;i1++)
				{
					v1=val1Arr[i1];
					
					if(v1!=null)
					{
						stream.writeDataFullNotNull(v1);
					}
					else
					{
						nullObjError("spiderWebXYV");
					}
				}
			}
		}
		else
		{
			nullObjError("spiderWebXY");
		}
		
		if(ornamentRewarded!=null)
		{
			stream.writeLen(ornamentRewarded.size());
			
			if(!ornamentRewarded.isEmpty())
			{
				// getKeys() gives the set's key table, and slots equal to getFreeValue() are
				// skipped as unused, so only stored ids follow the size() count.
				int freeVal=ornamentRewarded.getFreeValue();
				int[] values=ornamentRewarded.getKeys();
				int val;
				
				for(int i1=values.Length-1;i1 >= 0;--i1)
				{
					val=values[i1];
					
					if(val!=freeVal)
					{
						stream.writeInt(val);
					}
				}
			}
		}
		else
		{
			nullObjError("ornamentRewarded");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Same field order as toReadBytesFull but without object markers, and web entries are read
	/// with readDataSimpleNotNull and a direct cast. The simple reader therefore pairs only with
	/// toWriteBytesSimple, never with the full writer.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len;
		
		len=stream.readLen();
		
		if(checkerboard==null || checkerboard.Length!=len)
		{
			checkerboard=new int[len][];
		}
		
		int[][] checkerboardT=checkerboard;
		int[] v1;
		
		for(int i=0;i<len;++i)
		{
			int len1;
			
			len1=stream.readLen();
			v1=new int[len1];
			int[] v2=v1;
			
			for(int i1=0;i1<len1;++i1)
			{
				int v3;
				
				v3=stream.readInt();
				v2[i1]=v3;
			}
			
			checkerboardT[i]=v1;
		}
		
		currOrnament=stream.readInt();
		
		int lenP;
		
		lenP=stream.readLen();
		
		if(currOrnamentProgress==null || currOrnamentProgress.Length!=lenP)
		{
			currOrnamentProgress=new int[lenP];
		}
		
		int[] progressT=currOrnamentProgress;
		
		for(int i=0;i<lenP;++i)
		{
			int v3;
			
			v3=stream.readInt();
			progressT[i]=v3;
		}
		
		int len2;
		
		len2=stream.readLen();
		
		// Clears and resizes an existing list, as the full reader does, instead of replacing it.
		if(spiderWebXY!=null)
		{
			spiderWebXY.clear();
			spiderWebXY.ensureCapacity(len2);
		}
		else
		{
			spiderWebXY=new SList<IntIntData>();
		}
		
		SList<IntIntData> spiderWebXYT=spiderWebXY;
		
		for(int i=len2-1;i>=0;--i)
		{
			spiderWebXYT.add((IntIntData)stream.readDataSimpleNotNull());
		}
		
		int len3;
		
		len3=stream.readLen();
		
		if(ornamentRewarded!=null)
		{
			ornamentRewarded.clear();
			ornamentRewarded.ensureCapacity(len3);
		}
		else
		{
			ornamentRewarded=new IntSet();
		}
		
		IntSet ornamentRewardedT=ornamentRewarded;
		
		for(int i=len3-1;i>=0;--i)
		{
			int v3;
			
			v3=stream.readInt();
			ornamentRewardedT.add(v3);
		}
	}
	
	/// <summary>
	/// Mirrors toWriteBytesFull without the start/end markers, writing web entries with
	/// writeDataSimpleNotNull.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(checkerboard!=null)
		{
			int[][] checkerboardT=checkerboard;
			int[] v1;
			
			int len1;
			
			len1=checkerboardT.Length;
			stream.writeLen(len1);
			
			for(int i1=0, lenT1 = len1;i1 < lenT1;i1++)
			{
				v1=checkerboardT[i1];
				
				if(v1!=null)
				{
					int[] arr1;
					
					arr1=v1;
					int len2;
					
					len2=arr1.Length;
					stream.writeLen(len2);
					
					for(int i2=0, lenT2 = len2;i2 < lenT2;i2++)
					{
						int v2;
						
						v2=arr1[i2];
						stream.writeInt(v2);
					}
				}
				else
				{
					nullObjError("checkerboardV");
				}
			}
		}
		else
		{
			nullObjError("checkerboard");
		}
		
		stream.writeInt(currOrnament);
		
		if(currOrnamentProgress!=null)
		{
			int[] arr1;
			
			arr1=currOrnamentProgress;
			int len1;
			
			len1=arr1.Length;
			stream.writeLen(len1);
			
			for(int i1=0, lenT1 = len1;i1 < lenT1;i1++)
			{
				int v1;
				
				v1=arr1[i1];
				stream.writeInt(v1);
			}
		}
		else
		{
			nullObjError("currOrnamentProgress");
		}
		
		if(spiderWebXY!=null)
		{
			stream.writeLen(spiderWebXY.size());
			
			if(!spiderWebXY.isEmpty())
			{
				IntIntData[] val1Arr=spiderWebXY.getValues();
				IntIntData v1;
				
				for(int i1=0, lenT1 = spiderWebXY.length();i1 < lenT1;i1++)
				{
					v1=val1Arr[i1];
					
					if(v1!=null)
					{
						stream.writeDataSimpleNotNull(v1);
					}
					else
					{
						nullObjError("spiderWebXYV");
					}
				}
			}
		}
		else
		{
			nullObjError("spiderWebXY");
		}
		
		if(ornamentRewarded!=null)
		{
			stream.writeLen(ornamentRewarded.size());
			
			if(!ornamentRewarded.isEmpty())
			{
				int freeVal=ornamentRewarded.getFreeValue();
				int[] values=ornamentRewarded.getKeys();
				int val;
				
				for(int i1=values.Length-1;i1 >= 0;--i1)
				{
					val=values[i1];
					
					if(val!=freeVal)
					{
						stream.writeInt(val);
					}
				}
			}
		}
		else
		{
			nullObjError("ornamentRewarded");
		}
	}
	
	/// <summary>
	/// Copies references only, so both objects then share the same board, progress array, list and
	/// set, and a change through one shows in the other. A source of any other type leaves this
	/// object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is JewelMergeData))
			return;
		
		JewelMergeData mData=(JewelMergeData)data;
		
		checkerboard=mData.checkerboard;
		currOrnament=mData.currOrnament;
		currOrnamentProgress=mData.currOrnamentProgress;
		spiderWebXY=mData.spiderWebXY;
		ornamentRewarded=mData.ornamentRewarded;
	}
	
	/// <summary>
	/// Deep copy. Board rows are new arrays filled by BytesControl.arrayCopy, progress reuses an
	/// array of matching length, web entries are cloned and reward ids are added one by one. For
	/// each null source field the target field is set to null and its name is passed to
	/// nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is JewelMergeData))
			return;
		
		JewelMergeData mData=(JewelMergeData)data;
		
		if(mData.checkerboard!=null)
		{
			int[][] checkerboardV=mData.checkerboard;
			int[][] checkerboardT;
			
			int len1;
			
			len1=checkerboardV.Length;
			
			// Same reuse rule as the readers; each row below is a fresh array so the source keeps
			// sole use of its own rows.
			if(checkerboard==null || checkerboard.Length!=len1)
			{
				checkerboard=new int[len1][];
			}
			
			checkerboardT=checkerboard;
			
			for(int i1=0;i1<len1;++i1)
			{
				int[] v1;
				
				v1=checkerboardV[i1];
				
				if(v1!=null)
				{
					int[] arr1;
					
					arr1=v1;
					int len2;
					
					len2=arr1.Length;
					int[] arr2=new int[len2];
					
					BytesControl.arrayCopy(arr1,arr2,len2);
					checkerboardT[i1]=arr2;
				}
				else
				{
					checkerboardT[i1]=null;
					nullObjError("checkerboardU");
				}
			}
		}
		else
		{
			checkerboard=null;
			nullObjError("checkerboard");
		}
		
		currOrnament=mData.currOrnament;
		
		if(mData.currOrnamentProgress!=null)
		{
			int[] arrV1=mData.currOrnamentProgress;
			int[] arrT1;
			
			int len1;
			
			len1=arrV1.Length;
			
			if(currOrnamentProgress==null || currOrnamentProgress.Length!=len1)
			{
				currOrnamentProgress=new int[len1];
			}
			
			arrT1=currOrnamentProgress;
			
			BytesControl.arrayCopy(arrV1,arrT1,len1);
		}
		else
		{
			currOrnamentProgress=null;
			nullObjError("currOrnamentProgress");
		}
		
		if(mData.spiderWebXY!=null)
		{
			if(spiderWebXY!=null)
			{
				spiderWebXY.clear();
				spiderWebXY.ensureCapacity(mData.spiderWebXY.size());
			}
			else
			{
				spiderWebXY=new SList<IntIntData>();
			}
			
			SList<IntIntData> listT1=spiderWebXY;
			
			if(!mData.spiderWebXY.isEmpty())
			{
				IntIntData[] val1Arr=mData.spiderWebXY.getValues();
				IntIntData v1;
				
				for(int i1=0, lenT1 = mData.spiderWebXY.length();i1 < lenT1;i1++)
				{
					v1=val1Arr[i1];
					
					if(v1!=null)
					{
						// Each coordinate is cloned, so later edits on either object stay
						// separate.
						listT1.add((IntIntData)v1.clone());
					}
					else
					{
						listT1.add(null);
						nullObjError("spiderWebXYU");
					}
				}
			}
		}
		else
		{
			spiderWebXY=null;
			nullObjError("spiderWebXY");
		}
		
		if(mData.ornamentRewarded!=null)
		{
			if(ornamentRewarded!=null)
			{
				ornamentRewarded.clear();
				ornamentRewarded.ensureCapacity(mData.ornamentRewarded.size());
			}
			else
			{
				ornamentRewarded=new IntSet();
			}
			
			if(!mData.ornamentRewarded.isEmpty())
			{
				int freeValV1=mData.ornamentRewarded.getFreeValue();
				int[] valuesV1=mData.ornamentRewarded.getKeys();
				int valV1;
				
				for(int i1=valuesV1.Length-1;i1 >= 0;--i1)
				{
					valV1=valuesV1[i1];
					
					if(valV1!=freeValV1)
					{
						int valT1=valV1;
						
						ornamentRewarded.add(valT1);
					}
				}
			}
		}
		else
		{
			ornamentRewarded=null;
			nullObjError("ornamentRewarded");
		}
	}
	
	/// <summary>
	/// Checks field by field and returns false at the first difference, with null matching only
	/// null. Board and progress compare by length and then by element. Web entries compare in list
	/// order through dataEquals, and reward sets compare by size and then by membership.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		JewelMergeData mData=(JewelMergeData)data;
		
		if(mData.checkerboard!=null)
		{
			if(checkerboard==null)
				return false;
			
			int[][] checkerboardT;
			int[][] checkerboardV;
			
			if(checkerboard.Length!=mData.checkerboard.Length)
				return false;
			
			checkerboardT=checkerboard;
			checkerboardV=mData.checkerboard;
			int[] arr1,arr2;
			
			for(int i1=0,len1=checkerboardT.Length;i1 < len1;i1++)
			{
				arr1=checkerboardT[i1];
				arr2=checkerboardV[i1];
				
				if(arr2!=null)
				{
					if(arr1==null)
						return false;
					
					if(arr1.Length!=arr2.Length)
						return false;
					
					int[] arr3,arr4;
					
					arr3=arr1;
					arr4=arr2;
					int v1,v2;
					
					for(int i2=0,len2=arr3.Length;i2 < len2;i2++)
					{
						v1=arr3[i2];
						v2=arr4[i2];
						
						if(v1!=v2)
							return false;
					}
				}
				else if(arr1!=null)
				{
					return false;
				}
			}
		}
		else
		{
			if(checkerboard!=null)
				return false;
		}
		
		if(currOrnament!=mData.currOrnament)
			return false;
		
		if(mData.currOrnamentProgress!=null)
		{
			if(currOrnamentProgress==null)
				return false;
			
			if(currOrnamentProgress.Length!=mData.currOrnamentProgress.Length)
				return false;
			
			int[] arr1,arr2;
			
			arr1=currOrnamentProgress;
			arr2=mData.currOrnamentProgress;
			int v1,v2;
			
			for(int i1=0,len1=arr1.Length;i1 < len1;i1++)
			{
				v1=arr1[i1];
				v2=arr2[i1];
				
				if(v1!=v2)
					return false;
			}
		}
		else
		{
			if(currOrnamentProgress!=null)
				return false;
		}
		
		if(mData.spiderWebXY!=null)
		{
			if(spiderWebXY==null)
				return false;
			
			if(spiderWebXY.size()!=mData.spiderWebXY.size())
				return false;
			
			SList<IntIntData> list1,list2;
			
			list1=spiderWebXY;
			list2=mData.spiderWebXY;
			IntIntData e1,e2;
			
			for(int i1=0,len1=list1.size();i1 < len1;i1++)
			{
				e1=list1.get(i1);
				e2=list2.get(i1);
				
				if(e2!=null)
				{
					if(e1==null)
						return false;
					
					if(!e1.dataEquals(e2))
						return false;
				}
				else if(e1!=null)
				{
					return false;
				}
			}
		}
		else
		{
			if(spiderWebXY!=null)
				return false;
		}
		
		if(mData.ornamentRewarded!=null)
		{
			if(ornamentRewarded==null)
				return false;
			
			// With equal sizes, finding each of this set's ids in the other set means both hold
			// the same ids. For example, {3,5} against {5,3} passes, while {3,5} against {3,7}
			// fails on 5.
			if(ornamentRewarded.size()!=mData.ornamentRewarded.size())
				return false;
			
			IntSet set2;
			
			set2=mData.ornamentRewarded;
			
			if(!ornamentRewarded.isEmpty())
			{
				int freeVal=ornamentRewarded.getFreeValue();
				int[] values1=ornamentRewarded.getKeys();
				int v1;
				
				for(int i1=values1.Length-1;i1 >= 0;--i1)
				{
					v1=values1[i1];
					
					if(v1!=freeVal)
					{
						if(!set2.contains(v1))
							return false;
					}
				}
			}
		}
		else
		{
			if(ornamentRewarded!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("checkerboard");
		writer.sb.Append(':');
		writer.sb.Append("Array<int[]>");
		
		if(checkerboard!=null)
		{
			int[][] checkerboardT=checkerboard;
			int[] v1;
			
			int len1;
			
			len1=checkerboardT.Length;
			writer.sb.Append('(');
			writer.sb.Append(len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1<len1;++i1)
			{
				v1=checkerboardT[i1];
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				writer.sb.Append("Array<int>");
				
				if(v1!=null)
				{
					int[] arr1;
					
					arr1=v1;
					int len2;
					
					len2=arr1.Length;
					writer.sb.Append('(');
					writer.sb.Append(len2);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					
					for(int i2=0;i2<len2;++i2)
					{
						int v2;
						
						v2=arr1[i2];
						writer.writeTabs();
						writer.sb.Append(i2);
						writer.sb.Append(':');
						writer.sb.Append(v2);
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
		writer.sb.Append("currOrnament");
		writer.sb.Append(':');
		writer.sb.Append(currOrnament);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currOrnamentProgress");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		
		if(currOrnamentProgress!=null)
		{
			int[] arr1;
			
			arr1=currOrnamentProgress;
			int len1;
			
			len1=arr1.Length;
			writer.sb.Append('(');
			writer.sb.Append(len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i1=0;i1<len1;++i1)
			{
				int v1;
				
				v1=arr1[i1];
				writer.writeTabs();
				writer.sb.Append(i1);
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
		writer.writeTabs();
		writer.sb.Append("spiderWebXY");
		writer.sb.Append(':');
		writer.sb.Append("List<IntIntData>");
		
		if(spiderWebXY!=null)
		{
			SList<IntIntData> list1=spiderWebXY;
			int len1=list1.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			IntIntData e1;
			
			for(int i1=0;i1 < len1;++i1)
			{
				e1=list1.get(i1);
				writer.writeTabs();
				writer.sb.Append(i1);
				writer.sb.Append(':');
				
				if(e1!=null)
				{
					e1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntIntData=null");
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
		writer.sb.Append("ornamentRewarded");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(ornamentRewarded!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(ornamentRewarded.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// Set members print without indices, and free-value slots are skipped as in the
			// writers.
			if(!ornamentRewarded.isEmpty())
			{
				int freeVal=ornamentRewarded.getFreeValue();
				int[] values1=ornamentRewarded.getKeys();
				int v1;
				
				for(int i1=values1.Length-1;i1 >= 0;--i1)
				{
					v1=values1[i1];
					
					if(v1!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v1);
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
	/// Gives every container an empty non-null value, so a newly defaulted object can be written
	/// without reaching nullObjError; currOrnament is left as it is.
	/// </summary>
	public override void initDefault()
	{
		checkerboard=new int[0][];
		currOrnamentProgress=new int[0];
		spiderWebXY=new SList<IntIntData>();
		ornamentRewarded=new IntSet();
	}
	
	/// <summary>
	/// Drops all references and zeroes currOrnament so a pooled instance carries no earlier state.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		checkerboard=null;
		currOrnament=0;
		currOrnamentProgress=null;
		spiderWebXY=null;
		ornamentRewarded=null;
	}
}
