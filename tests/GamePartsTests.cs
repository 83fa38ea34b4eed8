using ShineEngine;
using Xunit;

/// <summary>The server's answer of the building tasks accepted, read from bytes, kept by the building part.</summary>
public class GamePartsTests
{
	[Fact]
	public void AcceptedBuildingTasksFromTheServerAreKeptByTheBuildingPartAndAnnounced()
	{
		HPlayer me=Boot.start();

		//the red points the part refreshes, as GameMainControl.init makes them
		if(GameC.redPoint==null)
			GameC.redPoint=GameC.factory.createRedPointControl();

		//the server's answer as BaseServer.onReceive takes it: message id, then the full object (a list of task ids)
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(AcceptBuildingTaskResponse.dataID);
		int pos=w.startWriteObj();
		w.writeLen(2);
		w.writeInt(90001);
		w.writeInt(90002);
		w.endWriteObj(pos);

		int announced=0;
		int index=me.addListener(GameEventType.BuildingTaskComplete,o=>++announced);

		try
		{
			BytesReadStream r=new BytesReadStream(w.getByteArray());
			BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
			response.readFromStream(r);
			Assert.Equal(r.length(),r.getPosition());
			response.run();
		}
		finally
		{
			me.removeListener(index);
		}

		Assert.Equal(1,announced);
		IntIntMap accepted=me.building.getHPartData().acceptTasks;
		Assert.Equal(0,accepted.get(90001));
		Assert.Equal(0,accepted.get(90002));
		accepted.remove(90001);
		accepted.remove(90002);
	}
}
