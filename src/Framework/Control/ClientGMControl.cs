/*
 * Registers GM commands under one or more names each, looked up without regard to case, while
 * _list keeps every command once in registration order. init empties both; subclasses call it and
 * then register their own commands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ShineEngine;

/// <summary>
/// 客户端GM指令:按名字登记指令,执行一行文本(指令名加空格分隔的参数)
/// </summary>
public class ClientGMControl
{
	/// <summary>
	/// 指令(名字:指令)
	/// </summary>
	private Dictionary<string,GMCommand> _commands=new Dictionary<string,GMCommand>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// 指令组(按登记顺序)
	/// </summary>
	private List<GMCommand> _list=new List<GMCommand>();

	/// <summary>
	/// 初始化(清空后由子类登记)
	/// </summary>
	public virtual void init()
	{
		_commands.Clear();
		_list.Clear();
	}

	/// <summary>
	/// 登记指令(整数参数与文本参数)
	/// </summary>
	protected void registOne(Action<int[],string[]> func,string describe,string[] names)
	{
		GMCommand cmd=new GMCommand();
		cmd.func=func;
		cmd.describe=describe;
		cmd.names=names;

		_list.Add(cmd);

		for(int i=0;i<names.Length;++i)
		{
			// A name already in use is pointed at the new command, while the old command stays in
			// _list.
			_commands[names[i]]=cmd;
		}
	}

	/// <summary>
	/// 登记指令(整数参数)
	/// </summary>
	protected void registOne(Action<int[]> func,string describe,string[] names)
	{
		// The text arguments are dropped, so a command that takes only numbers fits the common
		// form.
		registOne((ints,strs)=>func(ints),describe,names);
	}

	/// <summary>
	/// GM指令
	/// </summary>
	private class GMCommand
	{
		public Action<int[],string[]> func;

		public string describe;

		public string[] names;
	}
}
