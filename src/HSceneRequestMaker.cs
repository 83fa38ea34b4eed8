using System;
using ShineEngine;
using Tripeaks.HGameData;
using Tripeaks.Response;
/// <summash>/// 请求(C to G)/// </summash>
public class HSceneRequestBindTool:MessageBindTool
{
/// <summary>
/// Slots are indexed by message id minus offSet, covering dataID up to dataMaxSize minus one.
/// </summary>
public HSceneRequestBindTool()
{offSet=HSceneRequest.dataID;list=new int[HSceneRequest.dataMaxSize - offSet][];
}
}
/// <summash>/// 请求(C to G)/// </summash>
public class HSceneRequestMaker:DataMaker
{
public HSceneRequestMaker()
{offSet=HSceneRequest.dataID;list=new Func<BaseData>[HSceneRequest.dataMaxSize - offSet];
}
}
