/*
 * Loads config.bin, checks its format and version numbers, and hands the table data to a
 * ConfigReadData from the game factory. That object puts rows into the config classes, refreshes
 * them and runs their after-read step. The control also keeps two header tables keyed by table
 * name, field-number lists and removal keys, and config classes read the removal keys back through
 * BaseC.config in addGDic. loadSync reads the files from disk, while loadBytes does the parsing
 * and clears the header maps before new data arrives.
 */
using System;
using System.IO;
using ShineEngine;

/// <summary>
/// 配置控制(BaseC.config):读config.bin并设置到各配置类,保存热更字段开关表与删除键表
/// </summary>
public class GConfigControl
{
	/// <summary>
	/// 配置文件相对程序目录的路径
	/// </summary>
	public const string configFilePath="Configs/data/config.bin";

	/// <summary>
	/// 敏感词表相对程序目录的路径(一行一个词)
	/// </summary>
	public const string sensitiveWordFilePath="Configs/data/sensitiveWords.txt";

	/// <summary>
	/// 关卡牌面数据目录表相对程序目录的路径(一行一个关卡名与其在cardData/下的目录)
	/// </summary>
	public const string cardDataDirFilePath="Configs/data/cardDataDirs.txt";

	/// <summary>
	/// 热更字段开关表(表名->字段序号组)
	/// </summary>
	private SMap<string,int[]> _switchReadWriteDic=new SMap<string,int[]>();

	/// <summary>
	/// 删除键表(表名->键组)
	/// </summary>
	private SMap<string,string[]> _removeKeyDic=new SMap<string,string[]>();

	/// <summary>
	/// 当前读取数据
	/// </summary>
	private ConfigReadData _readData;

	/// <summary>
	/// 配置文件记录的配置版本
	/// </summary>
	private int _configVersion;

	/// <summary>
	/// 配置文件记录的数据库数据版本
	/// </summary>
	private int _dbDataVersion;

	/// <summary>
	/// 配置文件记录的消息数据版本
	/// </summary>
	private int _msgDataVersion;

	/// <summary>
	/// 代码要求的数据库数据版本(基础层没有自己的要求,取配置文件记录的)
	/// </summary>
	public virtual int getDBDataVersion()
	{
		return _dbDataVersion;
	}

	/// <summary>
	/// 代码要求的消息数据版本(基础层没有自己的要求,取配置文件记录的)
	/// </summary>
	public virtual int getMsgDataVersion()
	{
		return _msgDataVersion;
	}

	/// <summary>
	/// 代码要求的热更配置版本(基础层没有自己的要求,取配置文件记录的)
	/// </summary>
	protected virtual int getHotfixConfigVersion()
	{
		return _configVersion;
	}

	/// <summary>
	/// 加载前初始化(清空上次读到的头部表)
	/// </summary>
	public void preInit()
	{
		// Clearing both tables stops entries from an earlier load from applying to the next one.
		_switchReadWriteDic.clear();
		_removeKeyDic.clear();
	}

	/// <summary>
	/// 获取表的热更字段开关(字段序号组,没有为null)
	/// </summary>
	public int[] getSwitchReadWriteArr(string name)
	{
		return _switchReadWriteDic.get(name);
	}

	/// <summary>
	/// 获取表的删除键组(没有为null)
	/// </summary>
	public string[] getRemoveKeyArr(string name)
	{
		return _removeKeyDic.get(name);
	}

	/// <summary>
	/// 读取配置头部(热更字段开关表与删除键表)
	/// </summary>
	public void readHead(BytesReadStream stream)
	{
		// The header has two sections in a fixed order, first name-and-int-array pairs and then
		// name-and-string-array pairs, and each section starts with its entry count. A repeated
		// table name keeps the last array read.
		int len=stream.readLen();

		for(int i=0;i<len;++i)
		{
			string name=stream.readUTF();
			int num=stream.readLen();
			int[] arr=new int[num];

			for(int j=0;j<num;++j)
			{
				arr[j]=stream.readInt();
			}

			_switchReadWriteDic.put(name,arr);
		}

		len=stream.readLen();

		for(int i=0;i<len;++i)
		{
			string name=stream.readUTF();
			int num=stream.readLen();
			string[] arr=new string[num];

			for(int j=0;j<num;++j)
			{
				arr[j]=stream.readUTF();
			}

			_removeKeyDic.put(name,arr);
		}
	}

	/// <summary>
	/// 从程序目录读取config.bin并加载,再读敏感词表与关卡牌面数据目录表
	/// </summary>
	public void loadSync()
	{
		// Paths are resolved against AppContext.BaseDirectory, not the working directory.
		// File.ReadAllBytes and ReadAllLines throw if a file is missing.
		loadBytes(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory,configFilePath)));
		BaseGameUtils.loadSensitiveWords(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory,sensitiveWordFilePath)));
		GGameUtils.loadCardDataDirs(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory,cardDataDirFilePath)));
	}

	/// <summary>
	/// 加载config.bin的全部字节:读表,设置到配置类,刷新,读完全部后处理
	/// </summary>
	public void loadBytes(byte[] data)
	{
		BytesReadStream stream=new BytesReadStream(data);

		if(CommonSetting.configNeedCompress)
			stream.unCompress();

		if(!stream.checkVersion(ShineGlobal.configVersion))
		{
			Ctrl.throwError("config结构版本不对");
			return;
		}

		// The three version ints are read in this order and compared with the virtual getters. In
		// this class those getters return the same fields, so the check rejects a file only when a
		// subclass overrides them.
		_configVersion=stream.readInt();
		_dbDataVersion=stream.readInt();
		_msgDataVersion=stream.readInt();

		if(_configVersion!=getHotfixConfigVersion() || _dbDataVersion!=getDBDataVersion() || _msgDataVersion!=getMsgDataVersion())
		{
			Ctrl.throwError("config版本与代码不符",_configVersion,_dbDataVersion,_msgDataVersion);
			return;
		}

		preInit();

		_readData=GameC.factory.createConfigReadData();
		_readData.readBytes(stream);
		_readData.setToConfig();
		refreshConfig();
		_readData.afterReadConfigAll();
	}

	/// <summary>
	/// 刷新配置(设置到配置类之后)
	/// </summary>
	public virtual void refreshConfig()
	{
		_readData.refreshData();
	}
}
