/*
 * Builds a lookup table that turns a request dataID into a new, empty request of the matching
 * type. It covers the login, create-role, delete-role and offline-work requests. Each slot holds a
 * small factory method.
 */
using System;
using ShineEngine;

/// <summary>
/// 框架请求构造器(登录、创建角色、删除角色、离线事务)
/// </summary>
public class FrameRequestMaker:DataMaker
{
	public FrameRequestMaker()
	{
		offSet=LoginGameRequest.dataID;
		// offSet is 1101 and the size is 1104+1-1101 = 4, so each type's dataID must lie between
		// 1101 and 1104, or its assignment below throws.
		list=new Func<BaseData>[SendClientOfflineWorkRequest.dataID+1-offSet];

		list[LoginGameRequest.dataID-offSet]=createLoginGameRequest;
		list[CreatePlayerRequest.dataID-offSet]=createCreatePlayerRequest;
		list[DeletePlayerRequest.dataID-offSet]=createDeletePlayerRequest;
		list[SendClientOfflineWorkRequest.dataID-offSet]=createSendClientOfflineWorkRequest;
	}

	private BaseData createLoginGameRequest()
	{
		return new LoginGameRequest();
	}

	private BaseData createCreatePlayerRequest()
	{
		return new CreatePlayerRequest();
	}

	private BaseData createDeletePlayerRequest()
	{
		return new DeletePlayerRequest();
	}

	private BaseData createSendClientOfflineWorkRequest()
	{
		return new SendClientOfflineWorkRequest();
	}
}
