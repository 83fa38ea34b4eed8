/*
 * Both classes size their table to the HSceneBaseRequest id range, from dataID up to dataMaxSize,
 * and store dataID as offSet.
 */
using System;
using ShineEngine;
using Tripeaks.HGameData;
using Tripeaks.Response;
/// <summash>/// 基础数据请求/// </summash>
public class HSceneBaseRequestBindTool:MessageBindTool
{
public HSceneBaseRequestBindTool()
{offSet=HSceneBaseRequest.dataID;list=new int[HSceneBaseRequest.dataMaxSize - offSet][];
}
}
/// <summash>/// 基础数据请求/// </summash>
public class HSceneBaseRequestMaker:DataMaker
{
public HSceneBaseRequestMaker()
{offSet=HSceneBaseRequest.dataID;list=new Func<BaseData>[HSceneBaseRequest.dataMaxSize - offSet];
}
}
