/*
 * Decodes a refresh of several remote configuration objects and ad task data, prints them, and on
 * execute forwards all five fields together to hme.hsystem.refConfigData. On the wire, each single
 * object is preceded by a boolean presence flag, and the list by one flag plus a flag for every
 * element. The wire order is global config, remote config, ads config, single ad task, then the
 * task list, which differs from the order the fields are declared in; the read, the text output
 * and the sender must keep the same order. Any of the five values may arrive null.
 */
using ShineEngine;

/// <summary>
/// 刷新远程变量
/// </summary>
public class RefRemoteConfigResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15375;

	/** 瞬时数据 */
	public AdsConfigData adsConfigDO;
	/** 瞬时数据 */
	public RemoteConfigData remoteConfigDO;
	/** 任务数据 */
	public AdTaskData adTaskDO;
	/** 任务数据 */
	public SList<AdTaskData> adTaskDOs;
	/** 瞬时数据 */
	public GGlobalConfigData globalConfigDO;

	public RefRemoteConfigResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "RefRemoteConfigResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		BaseData arg1;

		// A false presence flag means the object was not sent: the field becomes null and nothing
		// more is read for it. A true flag means a full object follows, and that object may still
		// decode as null.
		if(stream.readBoolean())
		{
			// An object of a different runtime type is accepted only if GGlobalConfigData derives
			// from it; it is then passed through shadowCopy into a new instance.
			if((arg1=stream.readDataFullNotNull())!=null)
			{
				if(arg1 is GGlobalConfigData)
				{
					globalConfigDO=(GGlobalConfigData)arg1;
				}
				else
				{
					globalConfigDO=new GGlobalConfigData();
					if(!(arg1.GetType().IsAssignableFrom(typeof(GGlobalConfigData))))
					{
						stream.throwTypeReadError(typeof(GGlobalConfigData),arg1.GetType());
					}
		
					globalConfigDO.shadowCopy(arg1);
				}
			}
			else
			{
				globalConfigDO=null;
			}
		}
		else
		{
			globalConfigDO=null;
		}

		BaseData arg3;

		// The same flag-then-object pattern as above, here for the remote config.
		if(stream.readBoolean())
		{
			if((arg3=stream.readDataFullNotNull())!=null)
			{
				if(arg3 is RemoteConfigData)
				{
					remoteConfigDO=(RemoteConfigData)arg3;
				}
				else
				{
					remoteConfigDO=new RemoteConfigData();
					if(!(arg3.GetType().IsAssignableFrom(typeof(RemoteConfigData))))
					{
						stream.throwTypeReadError(typeof(RemoteConfigData),arg3.GetType());
					}
		
					remoteConfigDO.shadowCopy(arg3);
				}
			}
			else
			{
				remoteConfigDO=null;
			}
		}
		else
		{
			remoteConfigDO=null;
		}

		BaseData arg5;

		if(stream.readBoolean())
		{
			if((arg5=stream.readDataFullNotNull())!=null)
			{
				if(arg5 is AdsConfigData)
				{
					adsConfigDO=(AdsConfigData)arg5;
				}
				else
				{
					adsConfigDO=new AdsConfigData();
					if(!(arg5.GetType().IsAssignableFrom(typeof(AdsConfigData))))
					{
						stream.throwTypeReadError(typeof(AdsConfigData),arg5.GetType());
					}
		
					adsConfigDO.shadowCopy(arg5);
				}
			}
			else
			{
				adsConfigDO=null;
			}
		}
		else
		{
			adsConfigDO=null;
		}

		BaseData arg7;

		if(stream.readBoolean())
		{
			if((arg7=stream.readDataFullNotNull())!=null)
			{
				if(arg7 is AdTaskData)
				{
					adTaskDO=(AdTaskData)arg7;
				}
				else
				{
					adTaskDO=new AdTaskData();
					if(!(arg7.GetType().IsAssignableFrom(typeof(AdTaskData))))
					{
						stream.throwTypeReadError(typeof(AdTaskData),arg7.GetType());
					}
		
					adTaskDO.shadowCopy(arg7);
				}
			}
			else
			{
				adTaskDO=null;
			}
		}
		else
		{
			adTaskDO=null;
		}

		int arg8;

		// The list has its own presence flag. False sets adTaskDOs to null, while true followed by
		// a length of zero yields an empty list.
		if(stream.readBoolean())
		{
			arg8=stream.readLen();
			// An existing list is cleared and reused instead of reallocated.
			if(this.adTaskDOs!=null)
			{
				this.adTaskDOs.clear();
				this.adTaskDOs.ensureCapacity(arg8);
			}
			else
			{
				this.adTaskDOs=new SList<AdTaskData>();
			}
			SList<AdTaskData> list0=this.adTaskDOs;
			BaseData func7;
			AdTaskData v07;
	
			// The loop counts down but add appends, so elements keep stream order. For example, a
			// length of 2 with element flags true then false gives a list holding one AdTaskData
			// followed by null.
			for(int i0_=arg8-1;i0_>=0;--i0_)
			{
				if(stream.readBoolean())
				{
					if((func7=stream.readDataFullNotNull())!=null)
					{
						if(func7 is AdTaskData)
						{
							v07=(AdTaskData)func7;
						}
						else
						{
							v07=new AdTaskData();
							if(!(func7.GetType().IsAssignableFrom(typeof(AdTaskData))))
							{
								stream.throwTypeReadError(typeof(AdTaskData),func7.GetType());
							}
				
							v07.shadowCopy(func7);
						}
					}
					else
					{
						v07=null;
					}
				}
				else
				{
					v07=null;
				}
				
				list0.add(v07);
			}
		}
		else
		{
			this.adTaskDOs=null;
		}
		

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("globalConfigDO");
		writer.sb.Append(':');
		if(globalConfigDO!=null)
		{
			globalConfigDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GGlobalConfigData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("remoteConfigDO");
		writer.sb.Append(':');
		if(remoteConfigDO!=null)
		{
			remoteConfigDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RemoteConfigData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("adsConfigDO");
		writer.sb.Append(':');
		if(adsConfigDO!=null)
		{
			adsConfigDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("AdsConfigData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("adTaskDO");
		writer.sb.Append(':');
		if(adTaskDO!=null)
		{
			adTaskDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("AdTaskData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("adTaskDOs");
		writer.sb.Append(':');
		writer.sb.Append("List<AdTaskData>");
		// Prints the type name and the size in brackets, then one index:value line per element,
		// with null elements shown as AdTaskData=null.
		if(adTaskDOs!=null)
		{
			SList<AdTaskData> list0=adTaskDOs;
			AdTaskData[] values0=list0.getValues();
			AdTaskData v03;
	
			int len0;
			writer.sb.Append('(');
			writer.sb.Append((len0=list0.size()));
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i0_=0;i0_<len0;++i0_)
			{
				v03=values0[i0_];
	
				writer.writeTabs();
				writer.sb.Append(i0_);
				writer.sb.Append(':');
				if(v03!=null)
				{
					v03.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("AdTaskData=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	protected override void execute()
	{
		// The arguments go in the same order the fields were read.
		hme.hsystem.refConfigData(globalConfigDO,remoteConfigDO,adsConfigDO,adTaskDO,adTaskDOs);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		globalConfigDO=null;
		remoteConfigDO=null;
		adsConfigDO=null;
		adTaskDO=null;
		adTaskDOs=null;
	}
}
