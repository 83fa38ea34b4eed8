/*
 * Holds the activity and function id lists for each UI-logic entry, plus a static array indexed by
 * id. It is filled by HConfigReadData through setHDic or addHDic. Serialization of the two lists
 * follows the "huiLogic" switch array, with each list written as a length and then its ints.
 */
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// UI逻辑配置
/// </summary>
public class HUILogicConfig:GUILogicConfig
{

	//activityIDs
	public int[] activityIDs;
	//functionIDs
	public int[] functionIDs;

	private static HUILogicConfig[] _dic;

	public static HUILogicConfig getH(int id)
	{
		// An id out of range returns null instead of throwing. So does an unfilled slot.
		if(id<0 || id>=_dic.Length)
			return null;

		return _dic[id];
	}

	public static void setHDic(HUILogicConfig[] dic)
	{
		_dic=dic;
	}

	public static void addHDic(HUILogicConfig[] dic)
	{
		// The array is replaced by whatever arrayPutAll returns.
		_dic=ObjectUtils.arrayPutAll(_dic,dic);
	}
	
	public static HUILogicConfig[] getHDic()
	{
		return _dic;
	}
	
	public static void afterReadConfigAll()
	{
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len=stream.startReadObj();

		int[] readArr=BaseC.config.getSwitchReadWriteArr("huiLogic");

		if(readArr==null)
		{
			stream.endReadObj(len);
			return;
		}

		for(int i=0;i<readArr.Length;++i)
		{
			switch(readArr[i])
			{
				case 1:
				{
					int len1=stream.readLen();

					// An existing array is reused when its length matches; otherwise a new array
					// of len1 is allocated.
					if(activityIDs==null || activityIDs.Length!=len1)
						activityIDs=new int[len1];

					int[] val=activityIDs;

					for(int i1=0;i1<len1;++i1)
					{
						int val1;
						val1=stream.readInt();
						val[i1]=val1;
					}
				}
					break;
				case 2:
				{
					int len1=stream.readLen();

					if(functionIDs==null || functionIDs.Length!=len1)
						functionIDs=new int[len1];

					int[] val=functionIDs;

					for(int i1=0;i1<len1;++i1)
					{
						int val1;
						val1=stream.readInt();
						val[i1]=val1;
					}
				}
					break;
			}
		}

		stream.endReadObj(len);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int startPos=stream.startWriteObj();

		int[] writeArr=BaseC.config.getSwitchReadWriteArr("huiLogic");

		if(writeArr==null)
		{
			stream.endWriteObj(startPos);
			return;
		}

		for(int i=0;i<writeArr.Length;++i)
		{
			switch(writeArr[i])
			{
				case 1:
				{
					// A null list is reported through nullObjError, and no length is written for
					// it.
					if(activityIDs!=null)
					{
						int[] val=activityIDs;

						stream.writeLen(val.Length);

						for(int i1=0,len1=val.Length;i1<len1;++i1)
						{
							int val1=val[i1];
							stream.writeInt(val1);
						}
					}
					else
					{
						nullObjError("activityIDs");
					}
				}
					break;
				case 2:
				{
					if(functionIDs!=null)
					{
						int[] val=functionIDs;

						stream.writeLen(val.Length);

						for(int i1=0,len1=val.Length;i1<len1;++i1)
						{
							int val1=val[i1];
							stream.writeInt(val1);
						}
					}
					else
					{
						nullObjError("functionIDs");
					}
				}
					break;
			}
		}

		stream.endWriteObj(startPos);
	}
}
