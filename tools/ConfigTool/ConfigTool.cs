// Writes src/Configs/data/config.bin from its readable source, src/Configs/rows/: one JSON file a table, named after
// the table's ConfigType constant (UI.json, Activity.json, ...), an array of rows whose fields are named as in the
// config classes; Global.json is the one global object; head.json gives the hot-update field switches (table name ->
// field numbers). A field left out of a row takes its default (0, false, "", an empty array); a table with no file is
// written empty. Each row is written through its class's own writeBytesFull, as GConfigControl.loadBytes reads the
// file back.
// Usage: dotnet run --project tools/ConfigTool -- [rows folder] [config.bin]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using ShineEngine;

public static class ConfigTool
{
	public static int Main(string[] args)
	{
		string rows=args.Length>0 ? args[0] : "src/Configs/rows";
		string bin=args.Length>1 ? args[1] : "src/Configs/data/config.bin";

		GameC.factory=new HGameFactoryControl();
		BaseC.config=GameC.factory.createConfigControl();
		BaseC.config.preInit();

		File.WriteAllBytes(bin,write(rows));
		Console.WriteLine("wrote "+bin+" from "+rows);
		return 0;
	}

	/// <summary>
	/// The file: structure version, config/db/msg versions (HCodeCheckRecord), the head (field switches, no removed
	/// keys), then every table in ConfigType order.
	/// </summary>
	static byte[] write(string folder)
	{
		ConfigReadData data=GameC.factory.createConfigReadData();
		BytesWriteStream stream=new BytesWriteStream();
		stream.writeInt(ShineGlobal.configVersion);
		stream.writeInt(HCodeCheckRecord.configVersion);
		stream.writeInt(HCodeCheckRecord.dbDataVersion);
		stream.writeInt(HCodeCheckRecord.msgDataVersion);

		//the head, read back at once: the hot-update classes write the switched fields
		BytesWriteStream head=new BytesWriteStream();
		JObject switches=(JObject)JToken.Parse(File.ReadAllText(Path.Combine(folder,"head.json")));
		head.writeLen(switches.Count);

		foreach(JProperty p in switches.Properties())
		{
			head.writeUTF(p.Name);
			head.writeLen(p.Value.Count());

			foreach(JToken v in p.Value)
			{
				head.writeInt((int)v);
			}
		}

		head.writeLen(0);
		BaseC.config.readHead(new BytesReadStream(head.getByteArray()));
		byte[] headBytes=head.getByteArray();
		stream.writeByteArr(headBytes,0,headBytes.Length);

		SortedDictionary<int,string> tables=new SortedDictionary<int,string>();

		bool isArray;

		//the tables the read data reads (a ConfigType may only name a log source)
		foreach(FieldInfo field in typeof(ConfigType).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if(field.Name=="Global" || configClass(data,field.Name,out isArray)!=null)
				tables.Add((int)field.GetValue(null),field.Name);
		}

		foreach(string file in Directory.GetFiles(folder,"*.json"))
		{
			string name=Path.GetFileNameWithoutExtension(file);

			if(name!="head" && !tables.ContainsValue(name))
				throw new Exception("no table "+name+" for "+file);
		}

		stream.writeLen(tables.Count);

		foreach(KeyValuePair<int,string> table in tables)
		{
			string file=Path.Combine(folder,table.Value+".json");
			JToken json=File.Exists(file) ? JToken.Parse(File.ReadAllText(file)) : null;
			stream.writeInt(table.Key);

			if(table.Key==ConfigType.Global)
			{
				BaseData global=(BaseData)(json!=null ? json.ToObject(globalClass(data)) : Activator.CreateInstance(globalClass(data)));
				fillDefaults(global);
				global.writeBytesFull(stream);
				continue;
			}

			Type rowClass=configClass(data,table.Value,out isArray);
			List<BaseConfig> list=json!=null ? json.Select(v=>(BaseConfig)v.ToObject(rowClass)).ToList() : new List<BaseConfig>();
			stream.writeLen(list.Count);

			//an array-stored table: its length after the count, the rows' ids index it
			if(isArray)
				stream.writeLen(list.Count==0 ? 0 : list.Max(v=>(int)rowClass.GetField("id").GetValue(v))+1);

			foreach(BaseConfig row in list)
			{
				fillDefaults(row);
				row.writeBytesFull(stream);
			}
		}

		return stream.getByteArray();
	}

	/// <summary>
	/// The fields a row leaves out: a string "", an array empty, a data object made, the data in arrays filled too.
	/// </summary>
	static void fillDefaults(object obj)
	{
		foreach(FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value=field.GetValue(obj);

			if(value==null)
			{
				if(field.FieldType==typeof(string))
					field.SetValue(obj,"");
				else if(field.FieldType.IsArray)
					field.SetValue(obj,Array.CreateInstance(field.FieldType.GetElementType(),0));
				else if(typeof(BaseData).IsAssignableFrom(field.FieldType))
					fillDefaults(setNew(obj,field));
			}
			else if(value is BaseData)
			{
				fillDefaults(value);
			}
			else if(value is Array)
			{
				fillArray((Array)value);
			}
		}
	}

	static object setNew(object obj,FieldInfo field)
	{
		object re=Activator.CreateInstance(field.FieldType);
		field.SetValue(obj,re);
		return re;
	}

	static void fillArray(Array arr)
	{
		Type element=arr.GetType().GetElementType();

		for(int i=0;i<arr.Length;++i)
		{
			object value=arr.GetValue(i);

			if(value==null && element==typeof(string))
				arr.SetValue("",i);
			else if(value==null && element.IsArray)
				arr.SetValue(Array.CreateInstance(element.GetElementType(),0),i);
			else if(value is Array)
				fillArray((Array)value);
			else if(value is BaseData)
				fillDefaults(value);
		}
	}

	/// <summary>
	/// The class the game's read data makes for a table: the most derived row type among its fields for the table
	/// (uiDic, guiDic, huiDic for "UI"), null when it reads none; isArray when the table is stored in an array.
	/// </summary>
	static Type configClass(ConfigReadData data,string name,out bool isArray)
	{
		Type re=null;
		isArray=false;
		string lower=name.ToLowerInvariant();

		foreach(FieldInfo field in data.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			string key=field.Name.ToLowerInvariant();

			if(key!=lower+"dic" && key!="g"+lower+"dic" && key!="h"+lower+"dic")
				continue;

			Type row=field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType.GetGenericArguments().Last();

			if(re==null || row.IsSubclassOf(re))
			{
				re=row;
				isArray=field.FieldType.IsArray;
			}
		}

		return re;
	}

	/// <summary>
	/// The global data class the game reads: the most derived class of the read data's global field.
	/// </summary>
	static Type globalClass(ConfigReadData data)
	{
		Type re=data.GetType().GetField("global").FieldType;

		foreach(Type type in re.Assembly.GetTypes())
		{
			if(type.IsSubclassOf(re))
				re=type;
		}

		return re;
	}
}
