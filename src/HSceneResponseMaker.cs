/*
 * Sizes the maker table to the HSceneResponse id range, storing dataID as offSet.
 */
using System;
using ShineEngine;
using Tripeaks.HGameData;
using Tripeaks.Response;
/// <summash>/// 返回(G to C)/// </summash>
public class HSceneResponseMaker:DataMaker
{
public HSceneResponseMaker()
{offSet=HSceneResponse.dataID;list=new Func<BaseData>[HSceneResponse.dataMaxSize - offSet];
}
}
