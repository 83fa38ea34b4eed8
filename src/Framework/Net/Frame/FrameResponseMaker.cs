/*
 * Builds a lookup table that turns a response dataID into a new, empty response of the matching
 * type. It covers the frame responses: client init, role created, info code, info string,
 * pre-delete and offline-work acknowledgement. Each slot is filled with one of the small factory
 * methods below.
 */
using System;
using ShineEngine;

/// <summary>
/// 框架回复构造器(登录结果、创建角色、信息码、预删除、离线事务确认)
/// </summary>
public class FrameResponseMaker:DataMaker
{
	public FrameResponseMaker()
	{
		offSet=InitClientResponse.dataID;
		// offSet is 1201 and the size is 1206+1-1201 = 6 slots. For example, SendInfoCodeResponse
		// (1203) goes to slot 2 and ReceiveClientOfflineWorkResponse (1206) goes to slot 5.
		list=new Func<BaseData>[ReceiveClientOfflineWorkResponse.dataID+1-offSet];

		// A slot that no line here assigns stays null.
		list[InitClientResponse.dataID-offSet]=createInitClientResponse;
		list[CreatePlayerSuccessResponse.dataID-offSet]=createCreatePlayerSuccessResponse;
		list[SendInfoCodeResponse.dataID-offSet]=createSendInfoCodeResponse;
		list[SendInfoStringResponse.dataID-offSet]=createSendInfoStringResponse;
		list[PreDeletePlayerResponse.dataID-offSet]=createPreDeletePlayerResponse;
		list[ReceiveClientOfflineWorkResponse.dataID-offSet]=createReceiveClientOfflineWorkResponse;
	}

	private BaseData createInitClientResponse()
	{
		return new InitClientResponse();
	}

	private BaseData createCreatePlayerSuccessResponse()
	{
		return new CreatePlayerSuccessResponse();
	}

	private BaseData createSendInfoCodeResponse()
	{
		return new SendInfoCodeResponse();
	}

	private BaseData createSendInfoStringResponse()
	{
		return new SendInfoStringResponse();
	}

	private BaseData createPreDeletePlayerResponse()
	{
		return new PreDeletePlayerResponse();
	}

	private BaseData createReceiveClientOfflineWorkResponse()
	{
		return new ReceiveClientOfflineWorkResponse();
	}
}
