/*
 * Loads the H-level UI and UI-logic config tables and the global table from a byte stream. It
 * stores each record in the H, G and base dictionaries at once. It then pushes the loaded data
 * into the static holders HGlobal, HUIConfig and HUILogicConfig. Type 1 is the global table, 77
 * the UI table and 112 the UI-logic table: the set step replaces the holders, the add step merges
 * into them, and the after-read-all step runs once all tables are loaded.
 */
using ShineEngine;

/// <summary>
/// 配置读取数据
/// </summary>
public class HConfigReadData:GConfigReadData
{
	/// <summary>
	/// UI configs keyed by id; rebuilt by readUI and handed to HUIConfig on type 77.
	/// </summary>
	public IntObjectMap<HUIConfig> huiDic;

	/// <summary>
	/// UI-logic configs indexed directly by id, so a slot with no record stays null; rebuilt by
	/// readUILogic.
	/// </summary>
	public HUILogicConfig[] huiLogicDic;

	protected override void readUI(BytesReadStream stream)
	{
		int num=stream.readLen();

		// All three maps get the same capacity and the same objects, so a lookup at the H, G or
		// base level returns the one HUIConfig instance.
		huiDic=new IntObjectMap<HUIConfig>(num);
		guiDic=new IntObjectMap<GUIConfig>(num);
		uiDic=new IntObjectMap<UIConfig>(num);

		HUIConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new HUIConfig();
			obj.readBytesFull(stream);
			huiDic.put(obj.id,obj);
			guiDic.put(obj.id,obj);
			uiDic.put(obj.id,obj);
		}
	}

	protected override void readGlobal(BytesReadStream stream)
	{
		// The H subclass is created here so the (HGlobalReadData) casts in setToConfigOne and
		// addToConfigOne succeed.
		global=new HGlobalReadData();
		global.readBytesFull(stream);
	}

	public override void setToConfigOne(int type)
	{
		base.setToConfigOne(type);

		switch(type)
		{
			case 1:
			{
				HGlobal.readFromData((HGlobalReadData)global);
				HGlobal.afterReadConfig();
			}
				break;
			case 77:
			{
				HUIConfig.setHDic(huiDic);
				return;
			}
			case 112:
			{
				HUILogicConfig.setHDic(huiLogicDic);
				break;
			}
		}
	}

	/** after read all */
	public override void afterReadConfigAllOne(int type)
	{
		base.afterReadConfigAllOne(type);

		switch(type)
		{
			case 1:
			{
				HGlobal.afterReadConfigAll();
			}
				break;
			case 77:
			{
				HUIConfig.afterReadConfigAll();
			}
				break;
			case 112:
			{
				HUILogicConfig.afterReadConfigAll();
			}
				break;
		}
	}

	public override void makeConstSize()
	{
		base.makeConstSize();

		// Makes the G-level UI-logic size follow the H-level type count.
		GUILogicType.size = HUILogicType.size;
	}

	protected override void readBytesOne(int type,BytesReadStream stream)
	{
		base.readBytesOne(type,stream);
	}

	public override void refreshDataOne(int type)
	{
		base.refreshDataOne(type);
	}

	public override void addToConfigOne(int type)
	{
		base.addToConfigOne(type);

		switch(type)
		{
			case 1:
			{
				HGlobal.readFromData((HGlobalReadData)global);
				HGlobal.afterReadConfig();
			}
				break;
			case 77:
			{
				// Merges into the existing static map rather than replacing it as setToConfigOne
				// does.
				HUIConfig.addHDic(huiDic);
			}
				break;
			case 112:
			{
				HUILogicConfig.addHDic(huiLogicDic);
			}
				break;
		}
	}
	
	protected override void readUILogic(BytesReadStream stream)
	{
		// num is the record count, while len is the array size that ids index into. Each id must
		// be below len; for example, len 5 with ids 0, 2 and 4 leaves slots 1 and 3 null.
		int num=stream.readLen();
		int len=stream.readLen();
		huiLogicDic=new HUILogicConfig[len];
		guiLogicDic=new GUILogicConfig[len];
		uiLogicDic=new UILogicConfig[len];

		HUILogicConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new HUILogicConfig();
			obj.readBytesFull(stream);
			huiLogicDic[obj.id]=obj;
			guiLogicDic[obj.id]=obj;
			uiLogicDic[obj.id]=obj;
		}
	}
}
