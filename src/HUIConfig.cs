/*
 * Holds the H-level UI config fields and a static id-to-config map. HConfigReadData fills the map
 * through setHDic, or merges into it through addHDic. Each record's extra fields are read and
 * written in the order given by the "hui" switch array.
 */
using System;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// UI配置
/// </summary>
public class HUIConfig:GUIConfig
{
	//是否单例
	public bool isSingleInstance;
	//open anim 打开动效
	public int openAnim;
	//close anim
	public int closeAnim;
	//move state
	public int moveState;
	//是否底部适配
	public bool isBottom;
	//是否展示遮罩背景
	public bool isShowCurtainBg;
	//背景是否接受点击事件
	public bool maskClickHide;
	//列数
    public int columnSet;

	/// <summary>
	/// This field stays null until setHDic runs, so getH and addHDic must not be called before the
	/// UI table is set.
	/// </summary>
	private static IntObjectMap<HUIConfig> _dic;

	public static HUIConfig getH(int id)
	{
		return _dic.get(id);
	}
	
	public static void setHDic(IntObjectMap<HUIConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// Merges the new entries first, then deletes every id listed in the "hui" remove keys. Because
	/// of this order, a key that appears in both the merge and the remove list ends up absent. Each
	/// key must parse as an int, or Convert.ToInt32 throws.
	/// </summary>
	public static void addHDic(IntObjectMap<HUIConfig> dic)
	{
		_dic.putAll(dic);
		
		string[] keys=BaseC.config.getRemoveKeyArr("hui");
		
		if(keys==null)
			return;
		
		for(int i=0,len=keys.Length;i<len;++i)
		{
			string key=keys[i];
			
			_dic.remove(Convert.ToInt32(key));
		}
	}
	
	public static IntObjectMap<HUIConfig> getHDic()
	{
		return _dic;
	}
	
	public static void afterReadConfigAll()
	{
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The H fields are wrapped in their own object block, opened here and closed by
		// endReadObj. This applies whether the switch array is null or not.
		int len=stream.startReadObj();
		
		int[] readArr=BaseC.config.getSwitchReadWriteArr("hui");
		
		if(readArr==null)
		{
			stream.endReadObj(len);
			return;
		}
		
		// The position in readArr sets the order in which fields are read. An index outside 1–8
		// reads nothing.
		for(int i=0;i<readArr.Length;++i)
		{
			switch(readArr[i])
			{
				case 1:
				{
					isSingleInstance=stream.readBoolean();
				}
					break;
				case 2:
				{
					openAnim=stream.readInt();
				}
					break;
				case 3:
				{
					closeAnim=stream.readInt();
				}
					break;
				case 4:
				{
					moveState=stream.readInt();
				}
					break;
				case 5:
				{
					isBottom=stream.readBoolean();
				}
					break;
				case 6:
				{
					isShowCurtainBg=stream.readBoolean();
				}
					break;
				case 7:
				{
					maskClickHide=stream.readBoolean();
				}
					break;
				case 8:
				{
					columnSet = stream.readInt();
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
		
		// This uses the same "hui" array as the read, so fields are written in the order they will
		// be read back.
		int[] writeArr=BaseC.config.getSwitchReadWriteArr("hui");
		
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
					stream.writeBoolean(isSingleInstance);
				}
					break;
				case 2:
				{
					stream.writeInt(openAnim);
				}
					break;
				case 3:
				{
					stream.writeInt(closeAnim);
				}
					break;
				case 4:
				{
					stream.writeInt(moveState);
				}
					break;
				case 5:
				{
					stream.writeBoolean(isBottom);
				}
					break;
				case 6:
				{
					stream.writeBoolean(isShowCurtainBg);
				}
					break;
				case 7:
				{
					stream.writeBoolean(maskClickHide);
				}
					break;
				case 8:
				{
					stream.writeInt(columnSet);
				}
					break;
			}
		}
		
		stream.endWriteObj(startPos);
	}
}
