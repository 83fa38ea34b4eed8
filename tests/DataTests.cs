using System;
using ShineEngine;
using Xunit;

/// <summary>Job 2: a generated data class through BytesWriteStream and BytesReadStream, copy and clone.</summary>
public class DataTests
{
	static AnnounceData announce()
	{
		AnnounceData a=new AnnounceData();
		a.id=12;
		a.title="Spring";
		a.content="Neue Karten für alle — 新卡牌";
		a.creatTime=1_700_000_000_000L;
		a.startTime=-5L;
		a.endTime=long.MaxValue;
		a.priority=300;
		a.isValid=0;
		a.platform="android;ios";
		a.annLanMaps=new IntObjectMap<AnnLanData>();
		for(int i=1;i<=40;++i)
		{
			AnnLanData lan=new AnnLanData();
			lan.title="t"+i;
			lan.content=new string('x',i*5);
			a.annLanMaps.put(i*1000,lan);
		}
		a.annLanMaps.put(0,a.annLanMaps.get(1000));
		a.annLanMaps.put(7,null);
		return a;
	}

	static byte[] write(BaseData data,bool full)
	{
		BytesWriteStream w=new BytesWriteStream();
		if(full)
			w.writeDataFullNotNull(data);
		else
			w.writeDataSimpleNotNull(data);
		return w.getByteArray();
	}

	[Fact]
	public void AnnounceReadsBackEqualInBothFormsAndCopiesStayEqual()
	{
		Boot.start();
		AnnounceData a=announce();

		foreach(bool full in new[]{true,false})
		{
			BytesReadStream r=new BytesReadStream(write(a,full));
			BaseData back=full ? r.readDataFullNotNull() : r.readDataSimpleNotNull();
			Assert.True(a.dataEquals(back),full ? "full" : "simple");
			Assert.Equal(r.length(),r.getPosition());
		}

		AnnounceData copy=new AnnounceData();
		copy.copy(a);
		AnnounceData clone=(AnnounceData)a.clone();
		Assert.True(a.dataEquals(copy));
		Assert.True(a.dataEquals(clone));

		//the copies are deep: changing one leaves the original as it was
		clone.annLanMaps.get(3000).title="changed";
		Assert.False(a.dataEquals(clone));
		Assert.Equal("t3",a.annLanMaps.get(3000).title);
	}

	[Fact]
	public void DamagedOrNewerBytesFailOrAreSkippedAsTheStreamSays()
	{
		Boot.start();
		byte[] full=write(announce(),true);
		byte[] simple=write(announce(),false);

		//cut short: the full form fails on its object length, the simple form on the first read past the end
		Assert.Throws<FormatException>(()=>new BytesReadStream(full,0,full.Length-3).readDataFullNotNull());
		Assert.Throws<IndexOutOfRangeException>(()=>new BytesReadStream(simple,0,simple.Length-3).readDataSimpleNotNull());

		//a data id nobody registered
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(987654);
		Exception e=Assert.ThrowsAny<Exception>(()=>new BytesReadStream(w.getByteArray()).readDataFullNotNull());
		Assert.Contains("987654",e.Message);

		//a field added by a newer writer is skipped by the full form, and what follows reads right
		AnnLanData lan=new AnnLanData();
		lan.title="a";
		lan.content="b";
		w=new BytesWriteStream();
		int pos=w.startWriteObj();
		lan.writeBytesSimple(w);
		w.writeLong(-1L);
		w.endWriteObj(pos);
		w.writeInt(4242);
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		AnnLanData back=new AnnLanData();
		back.readBytesFull(r);
		Assert.True(lan.dataEquals(back));
		Assert.Equal(4242,r.readInt());
	}
}
