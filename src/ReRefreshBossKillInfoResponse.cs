/*
 * Decodes a refresh of boss kill information as a map from int keys to role social data, and on
 * execution hands the map to OnBossKillRefresh on the beatBoss handler. When the map field is not
 * null, reading clears it and refills it in place, so the handler's reference changes if the same
 * instance is read again before release. toRelease nulls the map, and toWriteDataString dumps it
 * by scanning its raw slot arrays.
 */
using ShineEngine;

/// <summary>
///  刷新击杀信息
/// </summary>
public class ReRefreshBossKillInfoResponse:HGameResponse
{
	/// <summary>
	/// 类型号
	/// </summary>
	public const int dataID=15591;
	
	/// <summary>
	/// 击杀信息
	/// </summary>
	public IntObjectMap<RoleSocialData> bossKill;
	
	public ReRefreshBossKillInfoResponse()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "ReRefreshBossKillInfoResponse";
	}
	
	/// <summary>
	/// 读完整版(包括没有写version的)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _énum=stream.startReadObj();
		
		//-------------bossKill--------------
		{
			// The length prefix is the number of key and value pairs; zero yields an empty,
			// non-null map.
			int _lenE0m=stream.readLen();
			
			if(bossKill!=null)
			{
				bossKill.clear();
				bossKill.ensureCapacity(_lenE0m);
			}
			else
			{
				bossKill=new IntObjectMap<RoleSocialData>(_lenE0m);
			}
			
			IntObjectMap<RoleSocialData> _itembossKill=bossKill;
			for(int _iE0m=_lenE0m-1;_iE0m>=0;--_iE0m)
			{
				int _kéy;
				_kéy=stream.readInt();
				RoleSocialData _véélE0m;
				
				// Each value is a full data object; a non-RoleSocialData result is shadow-copied
				// into a new RoleSocialData after throwTypeReadError is called if its type is not
				// a base type of RoleSocialData.
				BaseData _dataE0mLF=stream.readDataFullNotNull();

				if(_dataE0mLF!=null)
				{
					if(_dataE0mLF is RoleSocialData)
					{
						_véélE0m=(RoleSocialData)_dataE0mLF;
					}
					else
					{
						_véélE0m=new RoleSocialData();
						if(!_dataE0mLF.GetType().IsAssignableFrom(typeof(RoleSocialData)))
						{
							stream.throwTypeReadError(typeof(RoleSocialData),_dataE0mLF.GetType());
						}
						_véélE0m.shadowCopy(_dataE0mLF);
					}
				}
				else
				{
					// A null value is stored under its key as null, and the dump prints it as
					// RoleSocialData=null.
					_véélE0m=null;
				}
				
				_itembossKill.put(_kéy,_véélE0m);
			}
		}
		
		stream.endReadObj(_énum);
	}
	
	/// <summary>
	/// 写数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		
		
		writer.writeTabs();
		writer.sb.Append("bossKill");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,RoleSocialData>");
		
		if(bossKill!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(bossKill.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!bossKill.isEmpty())
			{
				// Keys equal to the free value mark unused slots and are skipped; the walk runs
				// from the last slot down, so the printed order follows slot positions.
				int _freeVal=bossKill.getFreeValue();
				int[] keys=bossKill.getKeys();
				RoleSocialData[] values=bossKill.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k==_freeVal)
						continue;
					
					RoleSocialData v=values[i];
					
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');
					if(v!=null)
					{
						v.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("RoleSocialData=null");
					}
					writer.writeEnter();
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 回归对象原始状态(主要是对原生类型)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Only the field is cleared; a map already passed to the handler keeps its entries.
		this.bossKill=null;
		
	}
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.beatBoss.OnBossKillRefresh(bossKill);
	}
}
