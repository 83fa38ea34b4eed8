/*
 * Reflects over this assembly for concrete, non-generic BaseData types that have a public
 * parameterless constructor and a declared public int constant dataID above zero, skipping
 * requests and responses. It then fills the inherited list and offSet so that index = id - offSet.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ShineEngine;

/// <summary>
/// 框架数据构造器:登记本程序集中带dataID常量的数据类(消息除外),按数据ID创建
/// </summary>
public class GameDataMaker:DataMaker
{
	public GameDataMaker()
	{
		Dictionary<int,Type> dic=new Dictionary<int,Type>();

		int min=int.MaxValue;
		int max=int.MinValue;

		Type[] types;

		try
		{
			types=typeof(GameDataMaker).Assembly.GetTypes();
		}
		catch(ReflectionTypeLoadException e)
		{
			// If some types fail to load, the ones that did load are still scanned.
			types=Array.FindAll(e.Types,t=>t!=null);
		}

		foreach(Type type in types)
		{
			if(type.IsAbstract || type.IsGenericTypeDefinition || !typeof(BaseData).IsAssignableFrom(type))
				continue;

			if(typeof(BaseRequest).IsAssignableFrom(type) || typeof(BaseResponse).IsAssignableFrom(type))
				continue;

			if(type.GetConstructor(Type.EmptyTypes)==null)
				continue;

			FieldInfo field=type.GetField("dataID",BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);

			if(field==null || !field.IsLiteral || field.FieldType!=typeof(int))
				continue;

			int id=(int)field.GetRawConstantValue();

			if(id<=0)
				continue;

			Type old;

			if(dic.TryGetValue(id,out old))
			{
				//子类沿用父类ID的,取子类
				if(old.IsAssignableFrom(type))
				{
					dic[id]=type;
				}
				else if(!type.IsAssignableFrom(old))
				{
					// Two unrelated types sharing an ID keep whichever was found first, and a
					// warning is logged.
					Ctrl.warnLog("数据ID重复:",id,old.Name,type.Name);
				}

				continue;
			}

			dic[id]=type;

			if(id<min)
				min=id;

			if(id>max)
				max=id;
		}

		if(dic.Count==0)
		{
			offSet=0;
			list=new Func<BaseData>[0];
			return;
		}

		offSet=min;
		// Example: IDs 5 and 9 give offSet 5 and a list of 5 slots; ID 9 sits at index 4, and
		// indexes 1 to 3 stay null.
		list=new Func<BaseData>[max-min+1];

		foreach(KeyValuePair<int,Type> kv in dic)
		{
			Type type=kv.Value;
			list[kv.Key-offSet]=()=>(BaseData)Activator.CreateInstance(type);
		}
	}
}
