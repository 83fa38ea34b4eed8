using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ShineEngine;
using Xunit;

/// <summary>ShineEngine core the jobs rest on: collections, streams, timers, the text form, day boundaries, pools.</summary>
public class ShineCoreTests
{
	static long utc(int y,int mo,int d,int h,int mi)
	{
		return new DateTimeOffset(y,mo,d,h,mi,0,TimeSpan.Zero).ToUnixTimeMilliseconds();
	}

	static Dictionary<int,int> ints(IntIntMap map)
	{
		Dictionary<int,int> re=new Dictionary<int,int>();
		map.forEach((k,v)=>re.Add(k,v));
		return re;
	}

	static Dictionary<int,long> longs(IntLongMap map)
	{
		Dictionary<int,long> re=new Dictionary<int,long>();
		map.forEach((k,v)=>re.Add(k,v));
		return re;
	}

	[Fact]
	public void PartDataMapsAndSetsKeepZeroNegativeAndGrownKeysThroughStreamsAndCopy()
	{
		Boot.start();
		BuildingPartData d=new BuildingPartData();
		d.initDefault();
		Dictionary<int,int> tasks=new Dictionary<int,int>();
		Dictionary<int,long> limits=new Dictionary<int,long>();

		//0 is the empty-slot key until it is put; -1, -2 follow as the empty key moves; 300 keys grow past every capacity
		int[] keys=new[]{0,-1,-2,int.MinValue,int.MaxValue}.Concat(Enumerable.Range(1,300)).ToArray();

		foreach(int k in keys)
		{
			d.acceptTasks.put(k,k^7);
			tasks[k]=k^7;
			d.completeSets.add(k);
			d.itemLimitTimeDic.put(k,-(long)k*1_000_000_007L);
			limits[k]=-(long)k*1_000_000_007L;
			d.acceptSpecialTaskList.add(k);
		}

		foreach(int k in keys.Where(k=>k%3==0))
		{
			d.acceptTasks.remove(k);
			tasks.Remove(k);
			d.completeSets.remove(k);
			d.itemLimitTimeDic.remove(k);
			limits.Remove(k);
		}

		d.acceptTasks.addValue(-1,5);
		tasks[-1]+=5;
		d.acceptTasks.addValue(-3,4);
		tasks[-3]=4;
		d.completeSets.add(0);
		d.receivedStageRewardTask.put(0,new IntSet());
		d.receivedStageRewardTask.get(0).addAll(0,-1);
		d.receivedStageRewardTask.put(-1,new IntSet());

		foreach(bool full in new[]{true,false})
		{
			BytesWriteStream w=new BytesWriteStream();
			if(full)
				w.writeDataFullNotNull(d);
			else
				w.writeDataSimpleNotNull(d);

			BytesReadStream r=new BytesReadStream(w.getByteArray());
			BuildingPartData back=(BuildingPartData)(full ? r.readDataFullNotNull() : r.readDataSimpleNotNull());
			BuildingPartData copy=new BuildingPartData();
			copy.copy(back);

			foreach(BuildingPartData x in new[]{back,copy})
			{
				Assert.Equal(tasks.OrderBy(p=>p.Key),ints(x.acceptTasks).OrderBy(p=>p.Key));
				Assert.Equal(limits.OrderBy(p=>p.Key),longs(x.itemLimitTimeDic).OrderBy(p=>p.Key));
				Assert.Equal(tasks.Keys.Where(k=>k!=-3).Append(0).OrderBy(k=>k),x.completeSets.toArray().OrderBy(k=>k));
				Assert.True(x.completeSets.contains(0) && !x.completeSets.contains(3) && !x.completeSets.contains(-3));
				Assert.Equal(d.acceptSpecialTaskList.toArray(),x.acceptSpecialTaskList.toArray());
				Assert.Equal(new[]{-1,0},x.receivedStageRewardTask.get(0).toArray().OrderBy(k=>k));
				Assert.True(x.receivedStageRewardTask.get(-1).isEmpty());
				Assert.True(d.dataEquals(x));
			}
		}

		//BaseNode.removeAllBuff walks getKeys() backwards and removes each key it meets: nothing may be left behind
		for(int n=1;n<=64;++n)
		{
			IntObjectMap<string> buffs=new IntObjectMap<string>();
			for(int i=0;i<n;++i)
				buffs.put(i*37-n,"b"+i);

			int[] slots=buffs.getKeys();
			string[] values=buffs.getValues();
			int free=buffs.getFreeValue();
			int seen=0;
			for(int i=slots.Length-1;i>=0;--i)
			{
				if(slots[i]!=free)
				{
					Assert.NotNull(values[i]);
					buffs.remove(slots[i]);
					++seen;
				}
			}

			Assert.Equal(n,seen);
			Assert.Equal(0,buffs.size());
		}
	}

	[Fact]
	public void StreamsKeepEdgeValuesAndNestedObjectsAndRefuseBrokenLengths()
	{
		Boot.start();
		BytesWriteStream w=new BytesWriteStream(1);

		//lengths: 7 bits a byte, so the byte count steps at 128, 16384, ...; the biggest takes 5
		int[] lens={0,127,128,16383,16384,2097152,int.MaxValue};
		int[] sizes={1,1,2,2,3,4,5};
		for(int i=0;i<lens.Length;++i)
		{
			int before=w.getByteArray().Length;
			w.writeLen(lens[i]);
			Assert.Equal(sizes[i],w.getByteArray().Length-before);
		}

		string text="Grüße ♠♥ 牌 🃏";
		string longText=new string('é',100);
		w.writeUTF(text);
		w.writeUTF(null);
		w.writeUTF(longText);
		w.writeLong(long.MinValue);
		w.writeLong(-2L);
		w.writeInt(int.MinValue);
		w.writeFloat(-0.5f);
		w.writeDouble(double.NaN);
		w.writeByte(200);

		//a full object whose body outgrows the buffer while it is written, inside a stream with bytes before it
		ActivityBoxKeyMergeData merge=new ActivityBoxKeyMergeData();
		merge.initDefault();
		merge.source.key=-7;
		merge.source.value=int.MaxValue;
		merge.target.key=0;
		merge.target.value=-1;
		w.writeDataFullNotNull(merge);
		w.writeDataSimpleNotNull(merge);
		//a map left null and an empty one: the flag before the length keeps them apart; a null string comes back empty
		AnnounceData none=new AnnounceData();
		AnnounceData empty=new AnnounceData();
		empty.annLanMaps=new IntObjectMap<AnnLanData>();
		w.writeDataFullNotNull(none);
		w.writeDataSimpleNotNull(empty);
		w.writeInt(99);

		byte[] bytes=new byte[]{1,2,3}.Concat(w.getByteArray()).ToArray();
		BytesReadStream r=new BytesReadStream(bytes,3,bytes.Length-3);
		foreach(int len in lens)
			Assert.Equal(len,r.readLen());
		Assert.Equal(text,r.readUTF());
		Assert.Equal("",r.readUTF());
		Assert.Equal(longText,r.readUTF());
		Assert.Equal(long.MinValue,r.readLong());
		Assert.Equal(-2L,r.readLong());
		Assert.Equal(int.MinValue,r.readInt());
		Assert.Equal(-0.5f,r.readFloat());
		Assert.True(double.IsNaN(r.readDouble()));
		Assert.Equal(-56,r.readByte());
		Assert.True(merge.dataEquals(r.readDataFullNotNull()));
		Assert.True(merge.dataEquals(r.readDataSimpleNotNull()));
		AnnounceData noneBack=(AnnounceData)r.readDataFullNotNull();
		Assert.Null(noneBack.annLanMaps);
		Assert.Equal("",noneBack.platform);
		Assert.True(((AnnounceData)r.readDataSimpleNotNull()).annLanMaps.isEmpty());
		Assert.Equal(99,r.readInt());
		Assert.Equal(r.length(),r.getPosition());

		//a length with too many continuation bytes, a string longer than what is left, a negative length
		Assert.Throws<FormatException>(()=>new BytesReadStream(new byte[]{0x80,0x80,0x80,0x80,0x80,0x01}).readLen());
		Assert.Throws<IndexOutOfRangeException>(()=>new BytesReadStream(new byte[]{5,(byte)'a',(byte)'b'}).readUTF());
		Assert.ThrowsAny<Exception>(()=>new BytesWriteStream().writeLen(-1));
	}

	[Fact]
	public void TimersFireOnTheFramesThatPassAndIntervalsReportTheTimeSinceTheirLastCall()
	{
		TimeDriver td=TimeDriver.instance;
		float timeScale=UnityEngine.Time.timeScale;
		UnityEngine.Time.timeScale=1f;
		List<string> log=new List<string>();
		int frame=0;
		int frameIndex=td.setUpdate(()=>++frame);

		td.setTimeOut(()=>log.Add("timeOut@"+frame),100);
		int cancelled=td.setTimeOut(()=>log.Add("cancelled"),50);
		td.clearTimeOut(cancelled);
		int second=0;
		td.setTimeOut(()=>{log.Add("first@"+frame);td.clearTimeOut(second);},150);
		second=td.setTimeOut(()=>log.Add("second"),150);
		td.callLater(()=>log.Add("later@"+frame));

		List<int> passed=new List<int>();
		int interval=td.setInterval(delay=>passed.Add(delay),60);
		int stopped=0;
		int stopping=0;
		stopping=td.setInterval(delay=>{if(++stopped==3) td.clearInterval(stopping);},50);
		int fixedCount=0;
		int fixedIndex=td.setIntervalFixed(()=>++fixedCount,30);

		try
		{
			UnityEngine.Host.runFrames(3,0.05f);
			Assert.Equal(5,fixedCount);
			td.clearInterval(fixedIndex);

			UnityEngine.Host.runFrames(7,0.05f);
		}
		finally
		{
			td.clearInterval(interval);
			td.clearInterval(fixedIndex);
			td.clearInterval(stopping);
			td.clearUpdate(frameIndex);
			UnityEngine.Time.timeScale=timeScale;
		}

		Assert.Equal(10,frame);
		Assert.Equal(new[]{"later@1","timeOut@2","first@3"},log);
		Assert.Equal(3,stopped);
		Assert.Equal(5,fixedCount);
		//every 60ms over 500ms of 50ms frames: due at 100,150,...; each call gets the time since the one before
		Assert.Equal(new[]{100,50,50,50,50,100,50,50},passed);
	}

	[Fact]
	public void DataWriterGivesTheIndentedTextOfNestedObjects()
	{
		ActivityBoxKeyMergeData merge=new ActivityBoxKeyMergeData();
		merge.source=new DIntData();
		merge.source.key=3;
		merge.source.value=-4;

		string expected="ActivityBoxKeyMergeData\n{\n\tsource:DIntData\n\t{\n\t\tkey:3\n\t\tvalue:-4\n\t}\n\ttarget:DIntData=null\n}";
		Assert.Equal(expected,merge.toDataString());
		//the writer starts from no indent again
		Assert.Equal(expected,merge.toDataString());
	}

	[Fact]
	public void DayBoundariesFollowLocalMidnightAcrossDaylightSavingChanges()
	{
		string tz=Environment.GetEnvironmentVariable("TZ");
		Environment.SetEnvironmentVariable("TZ","Europe/Berlin");
		TimeZoneInfo.ClearCachedData();

		try
		{
			//29 March 2026 the clocks go from +1 to +2 at 01:00 UTC: that day starts at 23:00 UTC the day before
			long spring=utc(2026,3,28,23,0);
			Assert.Equal(spring,TimeUtils.getDailyTime(utc(2026,3,29,8,0)));
			Assert.Equal(spring,TimeUtils.getNextDailyTime(utc(2026,3,28,12,0)));
			Assert.Equal(utc(2026,3,29,22,0),TimeUtils.getNextDailyTime(spring+1000));
			//SystemPart takes the next boundary as its next onDaily: it must lie ahead, or onDaily runs every second
			Assert.Equal(spring,TimeUtils.getNextDailyTime(utc(2026,3,28,22,30)));
			Assert.True(TimeUtils.isSameDay(spring,utc(2026,3,29,21,59)));
			Assert.Equal(1,TimeUtils.getDisBetweenDay(spring-1,spring));

			//25 October 2026 back to +1: a 25-hour day
			Assert.Equal(utc(2026,10,25,23,0),TimeUtils.getNextDailyTime(utc(2026,10,25,12,0)));
			Assert.Equal(utc(2026,10,24,22,0),TimeUtils.getDailyTime(utc(2026,10,25,22,59)));
			Assert.Equal(-2,TimeUtils.getDisBetweenDay(utc(2026,10,26,0,0),utc(2026,10,24,21,59)));
		}
		finally
		{
			Environment.SetEnvironmentVariable("TZ",tz);
			TimeZoneInfo.ClearCachedData();
		}

		//the fixed-offset form DiaryDailyTaskPart uses (+8h, and 0 for an unknown zone), before 1970 too
		Assert.Equal(utc(2026,3,29,16,0),TimeUtils.getNextDailyTime(utc(2026,3,29,8,0),8*TimeUtils.hourTime));
		Assert.Equal(utc(2026,3,29,16,0),TimeUtils.getNextDailyTime(utc(2026,3,28,16,0),8*TimeUtils.hourTime));
		Assert.Equal(0L,TimeUtils.getNextDailyTime(-1L,0L));
	}

	[Fact]
	public void PoolsHandBackWhatWasReturnedAndReleaseWhatExpires()
	{
		Boot.start();
		int created=0;
		List<object> released=new List<object>();
		ObjectPool<object> objects=new ObjectPool<object>(()=>{++created;return new object();});
		objects.setReleaseFunc(released.Add);
		object o1=objects.getOne();
		object o2=objects.getOne();
		objects.back(o1);
		objects.back(o2);
		Assert.Same(o2,objects.getOne());
		Assert.Equal(2,created);
		objects.clear();
		Assert.Equal(new[]{o1},released);
		Assert.NotSame(o1,objects.getOne());

		//idle longer than the expire time: released on the next call, the newer one kept
		objects.setExpireTime(1);
		objects.back(o1);
		Thread.Sleep(1100);
		objects.back(o2);
		Assert.Equal(new[]{o1,o1},released);
		Assert.Same(o2,objects.getOne());
		Assert.Equal(3,created);
	}
}
