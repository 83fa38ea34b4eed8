/*
 * Sizes the maker table to the HSceneBaseResponse id range, storing dataID as offSet.
 */
using System;
using ShineEngine;
using Tripeaks.HGameData;
using Tripeaks.Response;
/// <summash>/// 基础数据/// </summash>
public class HSceneBaseResponseMaker:DataMaker
{
public HSceneBaseResponseMaker()
{offSet=HSceneBaseResponse.dataID;list=new Func<BaseData>[HSceneBaseResponse.dataMaxSize - offSet];
}
}
