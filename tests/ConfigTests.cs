using System;
using System.IO;
using Xunit;

/// <summary>The configs load from the shipped config.bin, and data of another version is refused.</summary>
public class ConfigTests
{
	static byte[] shipped()
	{
		return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory,GConfigControl.configFilePath));
	}

	[Fact]
	public void ShippedConfigLoadsAndAMissingIdIsNull()
	{
		Boot.start();
		BaseC.config=GameC.factory.createConfigControl();
		BaseC.config.loadSync();

		//the head of the file (hot-update field switches) was read
		Assert.NotEmpty(BaseC.config.getSwitchReadWriteArr("hui"));
		Assert.Null(RewardConfig.get(int.MaxValue));
	}

	[Fact]
	public void DataOfAnotherVersionIsRefused()
	{
		Boot.start();

		//offset 0: the structure version; offset 4: the config version the code (HCodeCheckRecord) was made for
		foreach(int offset in new[]{0,4})
		{
			byte[] data=shipped();
			data[offset+3]^=1;
			Assert.Throws<Exception>(()=>GameC.factory.createConfigControl().loadBytes(data));
		}
	}
}
