using System;
using ShineEngine;
using Xunit;

/// <summary>The configs: a table added after the first load, read through the head's field switch, its removed keys and its indexes.</summary>
public class ConfigUpdateTests
{
	static HUIConfig screen(int id,int functionID,int activityID)
	{
		HUIConfig c=new HUIConfig();
		c.id=id;
		c.name="screen"+id;
		c.packageName="";
		c.functionIDs=new[]{functionID};
		c.activityIDs=new[]{activityID};
		c.resources=new int[0];
		c.priority=6;
		//1, 3 and 8 are not in the switch below: they are neither written nor read
		c.isSingleInstance=true;
		c.openAnim=3;
		c.closeAnim=4;
		c.isBottom=true;
		c.maskClickHide=true;
		c.columnSet=2;
		return c;
	}

	static GCurrencyConfig currency(int id,int functionID)
	{
		GCurrencyConfig c=new GCurrencyConfig();
		c.id=id;
		c.icon="";
		c.activityIDs=new int[0];
		c.functionIDs=new[]{functionID};
		return c;
	}

	[Fact]
	public void AnAddedTableReadsTheSwitchedFieldsDropsTheRemovedKeysAndIsIndexed()
	{
		Boot.start();
		GConfigControl shipped=BaseC.config;
		shipped.loadSync();
		BaseC.config=GameC.factory.createConfigControl();

		try
		{
			//the head: "hui" carries fields 7, 2 and 5 in that order; the keys this update removes, per table
			BytesWriteStream w=new BytesWriteStream();
			w.writeLen(1);
			w.writeUTF("hui");
			w.writeLen(3);
			w.writeInt(7);
			w.writeInt(2);
			w.writeInt(5);
			string[][] removes={new[]{"ui","9001"},new[]{"gui","9001"},new[]{"hui","9001"},new[]{"currency","9101"},new[]{"gCurrency","9101"}};
			w.writeLen(removes.Length);

			foreach(string[] r in removes)
			{
				w.writeUTF(r[0]);
				w.writeLen(1);
				w.writeUTF(r[1]);
			}

			//the writer knows the switch as the reader will
			BaseC.config.readHead(new BytesReadStream(w.getByteArray()));

			w.writeLen(2);
			w.writeInt(ConfigType.UI);
			w.writeLen(2);
			screen(9001,8001,7001).writeBytesFull(w);
			screen(9002,8002,7002).writeBytesFull(w);
			w.writeInt(ConfigType.Currency);
			w.writeLen(2);
			currency(9101,8101).writeBytesFull(w);
			currency(9102,8102).writeBytesFull(w);

			ConfigReadData data=GameC.factory.createConfigReadData();
			data.readBytes(new BytesReadStream(w.getByteArray()));
			data.addToConfigOne(ConfigType.UI);
			data.addToConfigOne(ConfigType.Currency);
			data.afterReadConfigAll();

			HUIConfig ui=HUIConfig.getH(9002);
			Assert.Same(ui,GUIConfig.getG(9002));
			Assert.Same(ui,UIConfig.get(9002));
			Assert.Equal(new object[]{"screen9002",6,true,3,true},new object[]{ui.name,ui.priority,ui.maskClickHide,ui.openAnim,ui.isBottom});
			Assert.Equal(new object[]{false,0,0},new object[]{ui.isSingleInstance,ui.closeAnim,ui.columnSet});

			//removed on every level, and gone from the indexes built after reading
			Assert.Null(HUIConfig.getH(9001));
			Assert.Null(GUIConfig.getG(9001));
			Assert.Null(UIConfig.get(9001));
			Assert.Equal(9002,UIConfig.functionIDToUIIDdic.get(8002));
			Assert.Equal(9002,UIConfig.activityIDToUIIDdic.get(7002));
			Assert.False(UIConfig.functionIDToUIIDdic.contains(8001));
			Assert.False(UIConfig.activityIDToUIIDdic.contains(7001));

			Assert.Null(CurrencyConfig.get(9101));
			Assert.Null(GCurrencyConfig.getG(9101));
			Assert.Equal(9102,GCurrencyConfig.getIDByFunctionID(8102));
			Assert.Equal(0,GCurrencyConfig.getIDByFunctionID(8101));
		}
		finally
		{
			//back to the shipped tables
			BaseC.config=shipped;
			shipped.loadSync();
		}
	}
}
