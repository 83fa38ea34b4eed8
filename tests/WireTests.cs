using ShineEngine;
using Xunit;

/// <summary>A request the client sends and the server's answer executed on the player.</summary>
public class WireTests
{
	[Fact]
	public void SelectSkinRequestWritesItsBytesAndTheResponseChangesTheRolePart()
	{
		HPlayer me=Boot.start();

		//HRolePart sends this when an unlocked skin is to be worn: message id, object length, type, id
		byte[] sent=SelectRoleSkinRequest.create(3,7).toBytes();
		Assert.Equal(new byte[]{0,0,0x3E,0x11, 0,0,0,8, 0,0,0,3, 0,0,0,7},sent);

		//the server's answer, as BaseServer.onReceive takes it: message id, then the full object
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(SelectRoleSkinResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(3);
		w.writeInt(7);
		w.endWriteObj(pos);

		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();

		Assert.Equal(7,me.hrole.getHPartData().selectRoleSkinMap.get(3));
	}
}
