/*
 * Builds the request with data ID 15968, which carries a set of int tags, a float score, a chapter
 * and an npcId. create stores the given IntSet reference, and copyData replaces it with a new
 * IntSet holding the same keys. toWriteBytesFull writes the tags with a count prefix, then score,
 * chapter and npcId. The text dump and toRelease follow that same order.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class RateChapterRequest:HGameRequest
{
	public const int dataID=15968;
	
	public IntSet tags;
	
	public float score;
	
	public int npcId;
	
	public int chapter;
	
	public RateChapterRequest()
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
				// Entries of getKeys equal to getFreeValue are skipped, so only real keys are
				// copied. The loop runs from the end of the key array.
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
			this.tags=null;
			nullObjError("tags");
		}

	}
	
	public override string getDataClassName()
	{
		return "RateChapterRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _sizePos_=stream.startWriteObj();
		if(this.tags!=null)
		{
			IntSet tagsT=this.tags;
			// The count comes before the keys. The loop then writes keys in key-array order read
			// from the end, so for tags {4, 9} the two ints may come out as 9, 4 or as 4, 9.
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
			// A null set writes no count and no keys, but score, chapter and npcId are still
			// written after it.
			nullObjError("tags");
		}

		//float
		stream.writeFloat(this.score);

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
		// This prints tags:Set<int>(n) with one key per line in braces, or tags:Set<int>=null when
		// the set is null.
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
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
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
		if(this.tags!=null)
		{
			this.tags.clear();
		}

		//float
		this.score=0;

		//int
		this.chapter=0;

		//int
		this.npcId=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static RateChapterRequest create(IntSet tags,float score,int chapter,int npcId)
	{
		// chapter is set before npcId here, and it is also written before npcId, even though npcId
		// is declared first.
		RateChapterRequest re=(RateChapterRequest)BytesControl.createRequest(dataID);
		re.tags=tags;
		re.score=score;
		re.chapter=chapter;
		re.npcId=npcId;
		return re;
	}
}
