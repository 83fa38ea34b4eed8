/*
 * Builds the request with data ID 15969, which carries a set of int tags, a chapter and an npcId.
 * create stores the caller's IntSet reference, and copyData swaps in a new IntSet with the same
 * keys. toWriteBytesFull writes a count and the keys, then chapter and npcId. toRelease empties
 * the set but keeps it, and zeroes the ints.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class TagChapterRequest:HGameRequest
{
	public const int dataID=15969;
	
	public IntSet tags;
	
	public int chapter;
	
	public int npcId;
	
	public TagChapterRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

		IntSet tagsT=this.tags;
		if(tagsT!=null)
		{
			this.tags=new IntSet();
			IntSet tagsTT=this.tags;
			if(!tagsT.isEmpty())
			{
				// Slots equal to getFreeValue are skipped while walking getKeys from its end, so
				// only stored keys reach the new set.
				int tagsTFreeV=tagsT.getFreeValue();
				int[] tagsTKeys=tagsT.getKeys();
				for(int _tagsTi=tagsTKeys.Length - 1;_tagsTi >= 0;--_tagsTi)
				{
					int keyTemp=(int)tagsTKeys[_tagsTi];
					if(keyTemp != tagsTFreeV)
					{
						int v1;
						v1=keyTemp;
						tagsTT.add(v1);
					}
					
				}
			}
		}
		else
		{
			// A null tags set stays null after nullObjError reports it.
			this.tags=null;
			nullObjError("tags");
		}

	}
	
	public override string getDataClassName()
	{
		return "TagChapterRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _sizePos_=stream.startWriteObj();
		if(this.tags!=null)
		{
			IntSet tagsT=this.tags;
			// For tags {2, 5}, the frame starts with the count 2, then the two keys, then chapter
			// and npcId.
			stream.writeLen(tagsT.size());
			if(!tagsT.isEmpty())
			{
				int tagsTFreeV=tagsT.getFreeValue();
				int[] tagsTKeys=tagsT.getKeys();
				for(int _tagsTi=tagsTKeys.Length - 1;_tagsTi >= 0;--_tagsTi)
				{
					int keyT=(int)tagsTKeys[_tagsTi];
					if(keyT != tagsTFreeV)
					{
						stream.writeInt(keyT);
					}
				}
			}
		}
		else
		{
			nullObjError("tags");
		}

		//int
		stream.writeInt(this.chapter);

		//int
		stream.writeInt(this.npcId);

		stream.endWriteObj(_sizePos_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("tags");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		// This prints Set<int>(n) with one key per line in braces, or Set<int>=null. The chapter
		// and npcId lines follow in either case.
		if(this.tags!=null)
		{
			IntSet tagsT=this.tags;
			writer.sb.Append('(');
			writer.sb.Append(tagsT.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!tagsT.isEmpty())
			{
				int tagsTFreeV=tagsT.getFreeValue();
				int[] tagsTKeys=tagsT.getKeys();
				for(int _tagsTi=tagsTKeys.Length - 1;_tagsTi >= 0;--_tagsTi)
				{
					int keyT=(int)tagsTKeys[_tagsTi];
					if(keyT != tagsTFreeV)
					{
						writer.writeTabs();
						writer.sb.Append(keyT);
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
		writer.sb.Append("chapter");
		writer.sb.Append(':');
		writer.sb.Append(chapter);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(npcId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Clearing the set instead of nulling it keeps the same IntSet attached. That is the set
		// the caller passed to create, unless copyData replaced it.
		if(this.tags!=null)
		{
			this.tags.clear();
		}

		//int
		this.chapter=0;

		//int
		this.npcId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static TagChapterRequest create(IntSet tags,int chapter,int npcId)
	{
		TagChapterRequest re=(TagChapterRequest)BytesControl.createRequest(dataID);
		re.tags=tags;
		re.chapter=chapter;
		re.npcId=npcId;
		return re;
	}
}
