/*
 * Holds one record of bundle-package state as a BaseData object and moves it between memory, two
 * byte formats, copies, an equality check and debug text. The serialization, copy, comparison and
 * text methods all walk the same fifteen fields in the same order: four scalars, the manuBundleLvs
 * list, the chargedManuBd set, six more scalars, the autoBundleLvs and chosenBdleLvs maps, then
 * isInitialized. Values are read back purely by position, so each write method and its matching
 * read method must stay in exact step. initDefault gives the four collections empty instances,
 * toRelease zeroes every field and drops the collections, and the read and copy methods reuse or
 * rebuild collections as needed.
 */
using ShineEngine;
/// <summary>
/// 捆绑包数据
/// </summary>
public class BundlePartData:BaseData
{
	/// <summary>
	/// Type number for this record; the constructor copies it into the inherited _dataID field.
	/// </summary>
	public const int dataID=13111;

	/// <summary>
	/// 上次自动充值时间
	/// </summary>
	public long latestChargeTime;
	/// <summary>
	/// 日最大充值额
	/// </summary>
	public float maxChargeQuata;
	/// <summary>
	/// 是否当前时区在美
	/// </summary>
	public bool isAeo;
	/// <summary>
	/// aeo类型礼包
	/// </summary>
	public int aeoType;
	/// <summary>
	/// 手动捆绑包等级
	/// </summary>
	public SList<ManuBundleData> manuBundleLvs;
	/// <summary>
	/// 已经充值的手动充值包
	/// </summary>
	public IntSet chargedManuBd;
	/// <summary>
	/// 下次自动捆绑包信息
	/// </summary>
	public long nextAutoBundleTime;
	/// <summary>
	/// 自动捆绑包id
	/// </summary>
	public int autoChargedId;
	/// <summary>
	/// 手动捆绑包id
	/// </summary>
	public int manuChargedId;
	/// <summary>
	/// 尚未充值数量
	/// </summary>
	public int noChargeBpNum;
	/// <summary>
	/// 已经充值包数量
	/// </summary>
	public int chargeBpNum;
	/// <summary>
	/// 是否充值完了至少1个高级包
	/// </summary>
	public bool greaterCharged;
	/// <summary>
	/// 自动捆绑包等级
	/// </summary>
	public IntLongMap autoBundleLvs;

	/// <summary>
	/// Written and read last in both byte formats, and copied and compared last too, so any field
	/// added before it moves its position in the stream.
	/// </summary>
	public bool isInitialized;
	/// <summary>
	/// 当前选中的礼包
	/// </summary>
	public IntLongMap chosenBdleLvs;
	/// <summary>
	/// Only tags the instance with dataID; the four collections stay null until initDefault, a read
	/// or toCopy creates them.
	/// </summary>
	public BundlePartData()
	{
		_dataID=BundlePartData.dataID;
	}
	/// <summary>
	/// Fast-format reader with no object framing: fills the fields straight from the stream in the
	/// exact order toWriteBytesSimple writes them. Collections that already exist are cleared and
	/// reused, null ones are created, and a count of zero leaves them empty but non-null.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		latestChargeTime=stream.readLong();
		maxChargeQuata=stream.readFloat();
		isAeo=stream.readBoolean();
		aeoType=stream.readInt();
		// Each collection is preceded by its element count; the loop only repeats that many times,
		// so counting down does not reverse element order.
		int len=stream.readLen();
		if(manuBundleLvs!=null)
		{
			// Clearing and reserving room reuses the existing list instead of allocating a new one
			// on every read.
			manuBundleLvs.clear();
			manuBundleLvs.ensureCapacity(len);
		}
		else
		{
			manuBundleLvs=new SList<ManuBundleData>();
		}
		SList<ManuBundleData> manuBundleLvs_Ins=this.manuBundleLvs;
		ManuBundleData manuBundleLvs_V;
		for(int manuBundleLvs_i=len-1;manuBundleLvs_i>=0;--manuBundleLvs_i)
		{
			// Elements carry no null marker here, matching writeDataSimpleNotNull on the write
			// side; the list keeps the stream order.
			manuBundleLvs_V=(ManuBundleData)stream.readDataSimpleNotNull();
			manuBundleLvs_Ins.add(manuBundleLvs_V);
		}
		// The set count comes next, followed by that many plain ints.
		len=stream.readLen();
		if(chargedManuBd!=null)
		{
			chargedManuBd.clear();
			chargedManuBd.ensureCapacity(len);
		}
		else
		{
			chargedManuBd=new IntSet();
		}
		IntSet chargedManuBd_Ins=this.chargedManuBd;
		int chargedManuBd_V;
		for(int chargedManuBd_i=len-1;chargedManuBd_i>=0;--chargedManuBd_i)
		{
			chargedManuBd_V=stream.readInt();
			chargedManuBd_Ins.add(chargedManuBd_V);
		}
		nextAutoBundleTime=stream.readLong();
		autoChargedId=stream.readInt();
		manuChargedId=stream.readInt();
		noChargeBpNum=stream.readInt();
		chargeBpNum=stream.readInt();
		greaterCharged=stream.readBoolean();
		len=stream.readLen();
		if(autoBundleLvs!=null)
		{
			autoBundleLvs.clear();
			autoBundleLvs.ensureCapacity(len);
		}
		else
		{
			// The maps are created with the read count as their initial size, while the list and
			// set start from their default constructors.
			autoBundleLvs=new IntLongMap(len);
		}
		IntLongMap autoBundleLvs_Ins=this.autoBundleLvs;
		int autoBundleLvs_K;
		long autoBundleLvs_V;
		for(int autoBundleLvs_i=len-1;autoBundleLvs_i>=0;--autoBundleLvs_i)
		{
			// Each map entry is an int key followed by a long value, in that order.
			autoBundleLvs_K=stream.readInt();
			autoBundleLvs_V=stream.readLong();
			autoBundleLvs_Ins.put(autoBundleLvs_K,autoBundleLvs_V);
		}
		len=stream.readLen();
		if(chosenBdleLvs!=null)
		{
			chosenBdleLvs.clear();
			chosenBdleLvs.ensureCapacity(len);
		}
		else
		{
			chosenBdleLvs=new IntLongMap(len);
		}
		IntLongMap chosenBdleLvs_Ins=this.chosenBdleLvs;
		int chosenBdleLvs_K;
		long chosenBdleLvs_V;
		for(int chosenBdleLvs_i=len-1;chosenBdleLvs_i>=0;--chosenBdleLvs_i)
		{
			chosenBdleLvs_K=stream.readInt();
			chosenBdleLvs_V=stream.readLong();
			chosenBdleLvs_Ins.put(chosenBdleLvs_K,chosenBdleLvs_V);
		}
		isInitialized=stream.readBoolean();
	}
	
	/// <summary>
	/// Fast-format writer, mirroring toReadBytesSimple field for field. The list is written front
	/// to back, while the set and maps walk their raw key arrays from the last slot down, so their
	/// stream order follows the internal key array.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(latestChargeTime);
		stream.writeFloat(maxChargeQuata);
		stream.writeBoolean(isAeo);
		stream.writeInt(aeoType);
		// A null collection writes nothing for itself, not even a count, and is only reported
		// through nullObjError.
		if(manuBundleLvs!=null)
		{
			// The count is written before the elements so the reader knows how many to take.
			stream.writeLen(manuBundleLvs.size());
			if(!manuBundleLvs.isEmpty())
			{
				ManuBundleData[] manuBundleLvs_Values=manuBundleLvs.getValues();
				ManuBundleData manuBundleLvs_V;
				for(int manuBundleLvs_i=0,manuBundleLvs_len=manuBundleLvs.length();manuBundleLvs_i<manuBundleLvs_len;++manuBundleLvs_i)
				{
					// A null element is reported through nullObjError and left out of the output.
					if((manuBundleLvs_V=manuBundleLvs_Values[manuBundleLvs_i])!=null)
					{
						stream.writeDataSimpleNotNull(manuBundleLvs_V);
					}
					else
					{
						nullObjError("manuBundleLvsV");
					}
				}
			}
		}
		else
		{
			nullObjError("manuBundleLvs");
		}
		if(chargedManuBd!=null)
		{
			stream.writeLen(chargedManuBd.size());
			if(!chargedManuBd.isEmpty())
			{
				// Slots whose key equals getFreeValue() are skipped, so only real keys are written
				// and their number matches the size written above. Example: raw keys [-1,5,-1,9]
				// with free value -1 and size 2 write 9, then 5.
				int chargedManuBd_key=chargedManuBd.getFreeValue();
				int[] chargedManuBd_keys=chargedManuBd.getKeys();
				int chargedManuBd_V;
				for(int chargedManuBd_i=chargedManuBd_keys.Length - 1;chargedManuBd_i >= 0;--chargedManuBd_i)
				{
					if((chargedManuBd_V=chargedManuBd_keys[chargedManuBd_i])!=chargedManuBd_key)
					{
						stream.writeInt(chargedManuBd_V);
					}
				}
			}
		}
		else
		{
			nullObjError("chargedManuBd");
		}
		stream.writeLong(nextAutoBundleTime);
		stream.writeInt(autoChargedId);
		stream.writeInt(manuChargedId);
		stream.writeInt(noChargeBpNum);
		stream.writeInt(chargeBpNum);
		stream.writeBoolean(greaterCharged);
		if(autoBundleLvs!=null)
		{
			stream.writeLen(autoBundleLvs.size());
			if(!autoBundleLvs.isEmpty())
			{
				// Keys and values are parallel arrays, so the value for a key sits at the same
				// index.
				int autoBundleLvs_key=autoBundleLvs.getFreeValue();
				int[] autoBundleLvs_keys=autoBundleLvs.getKeys();
				long[] autoBundleLvs_values=autoBundleLvs.getValues(); int autoBundleLvs_k; long autoBundleLvs_v;
				for(int autoBundleLvs_i=autoBundleLvs_keys.Length - 1;autoBundleLvs_i >= 0;--autoBundleLvs_i)
				{
					if((autoBundleLvs_k=autoBundleLvs_keys[autoBundleLvs_i])!=autoBundleLvs_key)
					{
						autoBundleLvs_v=autoBundleLvs_values[autoBundleLvs_i];
						stream.writeInt(autoBundleLvs_k);
						stream.writeLong(autoBundleLvs_v);
					}
				}
			}
		}
		else
		{
			nullObjError("autoBundleLvs");
		}
		if(chosenBdleLvs!=null)
		{
			stream.writeLen(chosenBdleLvs.size());
			if(!chosenBdleLvs.isEmpty())
			{
				int chosenBdleLvs_key=chosenBdleLvs.getFreeValue();
				int[] chosenBdleLvs_keys=chosenBdleLvs.getKeys();
				long[] chosenBdleLvs_values=chosenBdleLvs.getValues(); int chosenBdleLvs_k; long chosenBdleLvs_v;
				for(int chosenBdleLvs_i=chosenBdleLvs_keys.Length - 1;chosenBdleLvs_i >= 0;--chosenBdleLvs_i)
				{
					if((chosenBdleLvs_k=chosenBdleLvs_keys[chosenBdleLvs_i])!=chosenBdleLvs_key)
					{
						chosenBdleLvs_v=chosenBdleLvs_values[chosenBdleLvs_i];
						stream.writeInt(chosenBdleLvs_k);
						stream.writeLong(chosenBdleLvs_v);
					}
				}
			}
		}
		else
		{
			nullObjError("chosenBdleLvs");
		}
		// Written last, matching the last read in toReadBytesSimple.
		stream.writeBoolean(isInitialized);
	}
	
	/// <summary>
	/// Copies the scalars and shares the four collection references with data, so later changes to
	/// a collection through either object are seen by both. An argument that is not a
	/// BundlePartData leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BundlePartData))
			return;
		
		BundlePartData mData=(BundlePartData)data;
		latestChargeTime=mData.latestChargeTime;
		maxChargeQuata=mData.maxChargeQuata;
		isAeo=mData.isAeo;
		aeoType=mData.aeoType;
		manuBundleLvs=mData.manuBundleLvs;
		chargedManuBd=mData.chargedManuBd;
		nextAutoBundleTime=mData.nextAutoBundleTime;
		autoChargedId=mData.autoChargedId;
		manuChargedId=mData.manuChargedId;
		noChargeBpNum=mData.noChargeBpNum;
		chargeBpNum=mData.chargeBpNum;
		greaterCharged=mData.greaterCharged;
		autoBundleLvs=mData.autoBundleLvs;
		chosenBdleLvs=mData.chosenBdleLvs;
		isInitialized=mData.isInitialized;
	}
	
	/// <summary>
	/// Deep copy: scalars are copied, each collection gets its own instance (the existing one
	/// cleared and reused when present), and list elements are duplicated with clone(). A null
	/// source collection sets the matching field here to null and calls nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BundlePartData))
			return;
		
		BundlePartData mData=(BundlePartData)data;
		latestChargeTime=mData.latestChargeTime;
		maxChargeQuata=mData.maxChargeQuata;
		isAeo=mData.isAeo;
		aeoType=mData.aeoType;
		if(mData.manuBundleLvs!=null)
		{
			if(manuBundleLvs!=null)
			{
				manuBundleLvs.clear();
				manuBundleLvs.ensureCapacity(mData.manuBundleLvs.size());
			}
			else
			{
				manuBundleLvs=new SList<ManuBundleData>();
			}
			SList<ManuBundleData> manuBundleLvs_Ins=this.manuBundleLvs;
			if(!mData.manuBundleLvs.isEmpty())
			{
				ManuBundleData[] _values=mData.manuBundleLvs.getValues();
				ManuBundleData manuBundleLvs_V_Copy;
				for(int manuBundleLvs_i=0,manuBundleLvs_len=mData.manuBundleLvs.length();manuBundleLvs_i<manuBundleLvs_len;++manuBundleLvs_i)
				{
					// A null source element is reported and then still added as null, so the
					// copied list keeps the same length and positions.
					if(_values[manuBundleLvs_i]!=null)
					{
						manuBundleLvs_V_Copy=(ManuBundleData)_values[manuBundleLvs_i].clone();
					}
					else
					{
						manuBundleLvs_V_Copy=null;
						nullObjError("manuBundleLvsU");
					}
					manuBundleLvs_Ins.add(manuBundleLvs_V_Copy);
				}
			}
		}
		else
		{
			manuBundleLvs=null;
			nullObjError("manuBundleLvs");
		}
		if(mData.chargedManuBd!=null)
		{
			if(chargedManuBd!=null)
			{
				chargedManuBd.clear();
				chargedManuBd.ensureCapacity(mData.chargedManuBd.size());
			}
			else
			{
				chargedManuBd=new IntSet();
			}
			IntSet chargedManuBd_Ins=this.chargedManuBd;
			if(!mData.chargedManuBd.isEmpty())
			{
				// The same free-value rule as the writers decides which slots hold real keys.
				int chargedManuBd_key=mData.chargedManuBd.getFreeValue();
				int[] chargedManuBd_keys=mData.chargedManuBd.getKeys();
				int chargedManuBd_V; int chargedManuBd_V_Copy;
				for(int chargedManuBd_i=chargedManuBd_keys.Length - 1;chargedManuBd_i >= 0;--chargedManuBd_i)
				{
					if((chargedManuBd_V=chargedManuBd_keys[chargedManuBd_i])!=chargedManuBd_key)
					{
						chargedManuBd_V_Copy=chargedManuBd_V;
						chargedManuBd_Ins.add(chargedManuBd_V_Copy);
					}
				}
			}
		}
		else
		{
			chargedManuBd=null;
			nullObjError("chargedManuBd");
		}
		nextAutoBundleTime=mData.nextAutoBundleTime;
		autoChargedId=mData.autoChargedId;
		manuChargedId=mData.manuChargedId;
		noChargeBpNum=mData.noChargeBpNum;
		chargeBpNum=mData.chargeBpNum;
		greaterCharged=mData.greaterCharged;
		if(mData.autoBundleLvs!=null)
		{
			if(autoBundleLvs!=null)
			{
				autoBundleLvs.clear();
				autoBundleLvs.ensureCapacity(mData.autoBundleLvs.size());
			}
			else
			{
				autoBundleLvs=new IntLongMap(mData.autoBundleLvs.size());
			}
			IntLongMap autoBundleLvs_Ins=this.autoBundleLvs;
			if(!mData.autoBundleLvs.isEmpty())
			{
				int autoBundleLvs_key=mData.autoBundleLvs.getFreeValue();
				int[] autoBundleLvs_keys=mData.autoBundleLvs.getKeys();
				long[] values=mData.autoBundleLvs.getValues(); int autoBundleLvs_K; long autoBundleLvs_V; int autoBundleLvs_K_Copy; long autoBundleLvs_V_Copy;
				for(int autoBundleLvs_i=autoBundleLvs_keys.Length - 1;autoBundleLvs_i >= 0;--autoBundleLvs_i)
				{
					if((autoBundleLvs_K=autoBundleLvs_keys[autoBundleLvs_i])!=autoBundleLvs_key)
					{
						autoBundleLvs_K_Copy=autoBundleLvs_K;
						// Map values are plain longs, so copying them needs no clone.
						autoBundleLvs_V_Copy=autoBundleLvs_V=values[autoBundleLvs_i];
						autoBundleLvs_Ins.put(autoBundleLvs_K_Copy,autoBundleLvs_V_Copy);
					}
				}
			}
		}
		else
		{
			autoBundleLvs=null;
			nullObjError("autoBundleLvs");
		}
		if(mData.chosenBdleLvs!=null)
		{
			if(chosenBdleLvs!=null)
			{
				chosenBdleLvs.clear();
				chosenBdleLvs.ensureCapacity(mData.chosenBdleLvs.size());
			}
			else
			{
				chosenBdleLvs=new IntLongMap(mData.chosenBdleLvs.size());
			}
			IntLongMap chosenBdleLvs_Ins=this.chosenBdleLvs;
			if(!mData.chosenBdleLvs.isEmpty())
			{
				int chosenBdleLvs_key=mData.chosenBdleLvs.getFreeValue();
				int[] chosenBdleLvs_keys=mData.chosenBdleLvs.getKeys();
				long[] values=mData.chosenBdleLvs.getValues(); int chosenBdleLvs_K; long chosenBdleLvs_V; int chosenBdleLvs_K_Copy; long chosenBdleLvs_V_Copy;
				for(int chosenBdleLvs_i=chosenBdleLvs_keys.Length - 1;chosenBdleLvs_i >= 0;--chosenBdleLvs_i)
				{
					if((chosenBdleLvs_K=chosenBdleLvs_keys[chosenBdleLvs_i])!=chosenBdleLvs_key)
					{
						chosenBdleLvs_K_Copy=chosenBdleLvs_K;
						chosenBdleLvs_V_Copy=chosenBdleLvs_V=values[chosenBdleLvs_i];
						chosenBdleLvs_Ins.put(chosenBdleLvs_K_Copy,chosenBdleLvs_V_Copy);
					}
				}
			}
		}
		else
		{
			chosenBdleLvs=null;
			nullObjError("chosenBdleLvs");
		}
		isInitialized=mData.isInitialized;
	}
	
	/// <summary>
	/// Returns a fixed literal that matches the class name.
	/// </summary>
	public override string getDataClassName()
	{
		return "BundlePartData";
	}
	/// <summary>
	/// Full-format reader: same field order as toReadBytesSimple, wrapped between startReadObj and
	/// endReadObj using the mark returned by the first call. List elements are read as full data
	/// objects whose runtime type is then checked.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _mark1=stream.startReadObj();
		latestChargeTime=stream.readLong();
		maxChargeQuata=stream.readFloat();
		isAeo=stream.readBoolean();
		aeoType=stream.readInt();
		int len=stream.readLen();
		if(manuBundleLvs!=null)
		{
			manuBundleLvs.clear();
			manuBundleLvs.ensureCapacity(len);
		}
		else
		{
			manuBundleLvs=new SList<ManuBundleData>();
		}
		SList<ManuBundleData> manuBundleLvs_Ins=this.manuBundleLvs;
		ManuBundleData manuBundleLvs_V;
		ManuBundleData manuBundleLvs_V_Obj;
		for(int manuBundleLvs_i=len-1;manuBundleLvs_i>=0;--manuBundleLvs_i)
		{
			BaseData tempManuBundleLvs_V=stream.readDataFullNotNull();
			if(tempManuBundleLvs_V!=null)
			{
				// An element that already is a ManuBundleData is used as it is.
				if(tempManuBundleLvs_V is ManuBundleData)
				{
					manuBundleLvs_V=(ManuBundleData)tempManuBundleLvs_V;
				}
				else
				{
					// Otherwise a fresh ManuBundleData is filled by shadowCopy from the object
					// read. Before that, the read type must be ManuBundleData itself or a type
					// ManuBundleData derives from, or throwTypeReadError is called.
					manuBundleLvs_V_Obj=new ManuBundleData();
					if(!tempManuBundleLvs_V.GetType().IsAssignableFrom(typeof(ManuBundleData)))
					{
						stream.throwTypeReadError(typeof(ManuBundleData),tempManuBundleLvs_V.GetType());
					}
					manuBundleLvs_V_Obj.shadowCopy(tempManuBundleLvs_V);
					manuBundleLvs_V=manuBundleLvs_V_Obj;
				}
			}
			else
			{
				// A null result is stored as a null list entry, keeping the element count
				// unchanged.
				manuBundleLvs_V=null;
			}
			manuBundleLvs_Ins.add(manuBundleLvs_V);
		}
		len=stream.readLen();
		if(chargedManuBd!=null)
		{
			chargedManuBd.clear();
			chargedManuBd.ensureCapacity(len);
		}
		else
		{
			chargedManuBd=new IntSet();
		}
		IntSet chargedManuBd_Ins=this.chargedManuBd;
		int chargedManuBd_V;
		for(int chargedManuBd_i=len-1;chargedManuBd_i>=0;--chargedManuBd_i)
		{
			chargedManuBd_V=stream.readInt();
			chargedManuBd_Ins.add(chargedManuBd_V);
		}
		nextAutoBundleTime=stream.readLong();
		autoChargedId=stream.readInt();
		manuChargedId=stream.readInt();
		noChargeBpNum=stream.readInt();
		chargeBpNum=stream.readInt();
		greaterCharged=stream.readBoolean();
		len=stream.readLen();
		if(autoBundleLvs!=null)
		{
			autoBundleLvs.clear();
			autoBundleLvs.ensureCapacity(len);
		}
		else
		{
			autoBundleLvs=new IntLongMap(len);
		}
		IntLongMap autoBundleLvs_Ins=this.autoBundleLvs;
		int autoBundleLvs_K;
		long autoBundleLvs_V;
		for(int autoBundleLvs_i=len-1;autoBundleLvs_i>=0;--autoBundleLvs_i)
		{
			autoBundleLvs_K=stream.readInt();
			autoBundleLvs_V=stream.readLong();
			autoBundleLvs_Ins.put(autoBundleLvs_K,autoBundleLvs_V);
		}
		len=stream.readLen();
		if(chosenBdleLvs!=null)
		{
			chosenBdleLvs.clear();
			chosenBdleLvs.ensureCapacity(len);
		}
		else
		{
			chosenBdleLvs=new IntLongMap(len);
		}
		IntLongMap chosenBdleLvs_Ins=this.chosenBdleLvs;
		int chosenBdleLvs_K;
		long chosenBdleLvs_V;
		for(int chosenBdleLvs_i=len-1;chosenBdleLvs_i>=0;--chosenBdleLvs_i)
		{
			chosenBdleLvs_K=stream.readInt();
			chosenBdleLvs_V=stream.readLong();
			chosenBdleLvs_Ins.put(chosenBdleLvs_K,chosenBdleLvs_V);
		}
		isInitialized=stream.readBoolean();
		// Closes the object using the mark from startReadObj.
		stream.endReadObj(_mark1);
	}
	
	/// <summary>
	/// Full-format writer, the mirror of toReadBytesFull. The field data is framed by startWriteObj
	/// and endWriteObj, and list elements go out through writeDataFullNotNull instead of the simple
	/// call.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _mark1=stream.startWriteObj();
		stream.writeLong(latestChargeTime);
		stream.writeFloat(maxChargeQuata);
		stream.writeBoolean(isAeo);
		stream.writeInt(aeoType);
		if(manuBundleLvs!=null)
		{
			stream.writeLen(manuBundleLvs.size());
			if(!manuBundleLvs.isEmpty())
			{
				ManuBundleData[] manuBundleLvs_Values=manuBundleLvs.getValues();
				ManuBundleData manuBundleLvs_V;
				for(int manuBundleLvs_i=0,manuBundleLvs_len=manuBundleLvs.length();manuBundleLvs_i<manuBundleLvs_len;++manuBundleLvs_i)
				{
					if((manuBundleLvs_V=manuBundleLvs_Values[manuBundleLvs_i])!=null)
					{
						stream.writeDataFullNotNull(manuBundleLvs_V);
					}
					else
					{
						nullObjError("manuBundleLvsV");
					}
				}
			}
		}
		else
		{
			nullObjError("manuBundleLvs");
		}
		if(chargedManuBd!=null)
		{
			stream.writeLen(chargedManuBd.size());
			if(!chargedManuBd.isEmpty())
			{
				int chargedManuBd_key=chargedManuBd.getFreeValue();
				int[] chargedManuBd_keys=chargedManuBd.getKeys();
				int chargedManuBd_V;
				for(int chargedManuBd_i=chargedManuBd_keys.Length - 1;chargedManuBd_i >= 0;--chargedManuBd_i)
				{
					if((chargedManuBd_V=chargedManuBd_keys[chargedManuBd_i])!=chargedManuBd_key)
					{
						stream.writeInt(chargedManuBd_V);
					}
				}
			}
		}
		else
		{
			nullObjError("chargedManuBd");
		}
		stream.writeLong(nextAutoBundleTime);
		stream.writeInt(autoChargedId);
		stream.writeInt(manuChargedId);
		stream.writeInt(noChargeBpNum);
		stream.writeInt(chargeBpNum);
		stream.writeBoolean(greaterCharged);
		if(autoBundleLvs!=null)
		{
			stream.writeLen(autoBundleLvs.size());
			if(!autoBundleLvs.isEmpty())
			{
				int autoBundleLvs_key=autoBundleLvs.getFreeValue();
				int[] autoBundleLvs_keys=autoBundleLvs.getKeys();
				long[] autoBundleLvs_values=autoBundleLvs.getValues(); int autoBundleLvs_k; long autoBundleLvs_v;
				for(int autoBundleLvs_i=autoBundleLvs_keys.Length - 1;autoBundleLvs_i >= 0;--autoBundleLvs_i)
				{
					if((autoBundleLvs_k=autoBundleLvs_keys[autoBundleLvs_i])!=autoBundleLvs_key)
					{
						autoBundleLvs_v=autoBundleLvs_values[autoBundleLvs_i];
						stream.writeInt(autoBundleLvs_k);
						stream.writeLong(autoBundleLvs_v);
					}
				}
			}
		}
		else
		{
			nullObjError("autoBundleLvs");
		}
		if(chosenBdleLvs!=null)
		{
			stream.writeLen(chosenBdleLvs.size());
			if(!chosenBdleLvs.isEmpty())
			{
				int chosenBdleLvs_key=chosenBdleLvs.getFreeValue();
				int[] chosenBdleLvs_keys=chosenBdleLvs.getKeys();
				long[] chosenBdleLvs_values=chosenBdleLvs.getValues(); int chosenBdleLvs_k; long chosenBdleLvs_v;
				for(int chosenBdleLvs_i=chosenBdleLvs_keys.Length - 1;chosenBdleLvs_i >= 0;--chosenBdleLvs_i)
				{
					if((chosenBdleLvs_k=chosenBdleLvs_keys[chosenBdleLvs_i])!=chosenBdleLvs_key)
					{
						chosenBdleLvs_v=chosenBdleLvs_values[chosenBdleLvs_i];
						stream.writeInt(chosenBdleLvs_k);
						stream.writeLong(chosenBdleLvs_v);
					}
				}
			}
		}
		else
		{
			nullObjError("chosenBdleLvs");
		}
		stream.writeBoolean(isInitialized);
		// Closes the frame opened above with its mark.
		stream.endWriteObj(_mark1);
	}
	
	/// <summary>
	/// Compares field by field in declaration order and returns false at the first difference. The
	/// cast is unchecked, so data must be a BundlePartData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BundlePartData mData=(BundlePartData)data;
		if(latestChargeTime!=mData.latestChargeTime)
		{
			return false;
		}
		// Floats are compared with !=, so a NaN on either side always counts as a difference.
		if(maxChargeQuata!=mData.maxChargeQuata)
		{
			return false;
		}
		if(isAeo!=mData.isAeo)
		{
			return false;
		}
		if(aeoType!=mData.aeoType)
		{
			return false;
		}
		// Two null collections count as equal; a null on only one side does not.
		if(mData.manuBundleLvs!=null)
		{
			if(manuBundleLvs==null)
			{
				return false;
			}
			if(manuBundleLvs.size()!=mData.manuBundleLvs.size())
			{
				return false;
			}
			SList<ManuBundleData> v1=manuBundleLvs;
			SList<ManuBundleData> v2=mData.manuBundleLvs;
			ManuBundleData val1,val2;
			// Lists are compared index by index with dataEquals, and a null element matches only
			// another null.
			for(int manuBundleLvs_len=v1.size(),manuBundleLvs_i=0;manuBundleLvs_i<manuBundleLvs_len;++manuBundleLvs_i)
			{
				val1=v1.get(manuBundleLvs_i);
				val2=v2.get(manuBundleLvs_i);
				if(val2!=null)
				{
					if(val1==null)
					{
						return false;
					}
					if(!val1.dataEquals(val2))
					{
						return false;
					}
				}
				else if(val1!=null)
				{
					return false;
				}
			}
		}
		else if(manuBundleLvs!=null)
		{
			return false;
		}
		if(mData.chargedManuBd!=null)
		{
			if(chargedManuBd==null)
			{
				return false;
			}
			// With equal sizes, finding every key of this set in the other set is enough to call
			// the two sets equal.
			if(chargedManuBd.size()!=mData.chargedManuBd.size())
			{
				return false;
			}
			IntSet v2=mData.chargedManuBd;
			{
				if(!chargedManuBd.isEmpty())
				{
					// Free-value slots are skipped here too, so only real keys are looked up.
					int chargedManuBd_key=chargedManuBd.getFreeValue();
					int[] chargedManuBd_keys=chargedManuBd.getKeys();
					int chargedManuBd_k;
					for(int chargedManuBd_i=chargedManuBd_keys.Length-1;chargedManuBd_i>=0;--chargedManuBd_i)
					{
						if((chargedManuBd_k=chargedManuBd_keys[chargedManuBd_i])!=chargedManuBd_key)
						{
							if(!v2.contains(chargedManuBd_k))
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(chargedManuBd!=null)
		{
			return false;
		}
		if(nextAutoBundleTime!=mData.nextAutoBundleTime)
		{
			return false;
		}
		if(autoChargedId!=mData.autoChargedId)
		{
			return false;
		}
		if(manuChargedId!=mData.manuChargedId)
		{
			return false;
		}
		if(noChargeBpNum!=mData.noChargeBpNum)
		{
			return false;
		}
		if(chargeBpNum!=mData.chargeBpNum)
		{
			return false;
		}
		if(greaterCharged!=mData.greaterCharged)
		{
			return false;
		}
		if(mData.autoBundleLvs!=null)
		{
			if(autoBundleLvs==null)
			{
				return false;
			}
			if(autoBundleLvs.size()!=mData.autoBundleLvs.size())
			{
				return false;
			}
			IntLongMap v2=mData.autoBundleLvs;
			{
				if(!autoBundleLvs.isEmpty())
				{
					int autoBundleLvs_key=autoBundleLvs.getFreeValue();
					int[] autoBundleLvs_keys=autoBundleLvs.getKeys();
					long[] autoBundleLvs_values=autoBundleLvs.getValues();
					int autoBundleLvs_k;
					long val1,val2;
					for(int autoBundleLvs_i=autoBundleLvs_keys.Length-1;autoBundleLvs_i>=0;--autoBundleLvs_i)
					{
						if((autoBundleLvs_k=autoBundleLvs_keys[autoBundleLvs_i])!=autoBundleLvs_key)
						{
							val1=autoBundleLvs_values[autoBundleLvs_i];
							// A key missing from the other map makes contains fail, so the check
							// returns false whatever get returned for it.
							val2=v2.get(autoBundleLvs_k);
							if(val1!=val2 || !v2.contains(autoBundleLvs_k))
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(autoBundleLvs!=null)
		{
			return false;
		}
		if(mData.chosenBdleLvs!=null)
		{
			if(chosenBdleLvs==null)
			{
				return false;
			}
			if(chosenBdleLvs.size()!=mData.chosenBdleLvs.size())
			{
				return false;
			}
			IntLongMap v2=mData.chosenBdleLvs;
			{
				if(!chosenBdleLvs.isEmpty())
				{
					int chosenBdleLvs_key=chosenBdleLvs.getFreeValue();
					int[] chosenBdleLvs_keys=chosenBdleLvs.getKeys();
					long[] chosenBdleLvs_values=chosenBdleLvs.getValues();
					int chosenBdleLvs_k;
					long val1,val2;
					for(int chosenBdleLvs_i=chosenBdleLvs_keys.Length-1;chosenBdleLvs_i>=0;--chosenBdleLvs_i)
					{
						if((chosenBdleLvs_k=chosenBdleLvs_keys[chosenBdleLvs_i])!=chosenBdleLvs_key)
						{
							val1=chosenBdleLvs_values[chosenBdleLvs_i];
							// Same pair check as autoBundleLvs: the value must match and the key
							// must be present.
							val2=v2.get(chosenBdleLvs_k);
							if(val1!=val2 || !v2.contains(chosenBdleLvs_k))
							{
								return false;
							}
						}
					}
				}
			}
		}
		else if(chosenBdleLvs!=null)
		{
			return false;
		}
		if(isInitialized!=mData.isInitialized)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Builds an indented name:value listing of every field for debugging. A collection prints its
	/// type label, its element count in parentheses, then one line per element between braces, or
	/// =null when the field is null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("latestChargeTime");
		writer.sb.Append(':');
		writer.sb.Append(latestChargeTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("maxChargeQuata");
		writer.sb.Append(':');
		writer.sb.Append(maxChargeQuata);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isAeo");
		writer.sb.Append(':');
		writer.sb.Append(isAeo);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("aeoType");
		writer.sb.Append(':');
		writer.sb.Append(aeoType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("manuBundleLvs");
		writer.sb.Append(':');
		writer.sb.Append("List<ManuBundleData>");
		if(manuBundleLvs!=null)
		{
			SList<ManuBundleData> manuBundleLvs_list=manuBundleLvs;
			int manuBundleLvs_len=manuBundleLvs_list.size();
			writer.sb.Append('(');
			writer.sb.Append(manuBundleLvs_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int manuBundleLvs_i=0;manuBundleLvs_i<manuBundleLvs_len;++manuBundleLvs_i)
			{
				// List lines are prefixed with the element index, and a null element prints
				// ManuBundleData=null.
				ManuBundleData manuBundleLvs_v=manuBundleLvs_list.get(manuBundleLvs_i);
				writer.writeTabs();
				writer.sb.Append(manuBundleLvs_i);
				writer.sb.Append(':');
				if(manuBundleLvs_v!=null)
				{
					manuBundleLvs_v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ManuBundleData=null");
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
		writer.writeTabs();
		writer.sb.Append("chargedManuBd");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(chargedManuBd!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(chargedManuBd.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!chargedManuBd.isEmpty())
			{
				// Set keys print in reverse key-array order, with free-value slots skipped.
				int chargedManuBd_key=chargedManuBd.getFreeValue();
				int[] chargedManuBd_keys=chargedManuBd.getKeys();
				int chargedManuBd_k;
				for(int chargedManuBd_i=chargedManuBd_keys.Length-1;chargedManuBd_i>=0;--chargedManuBd_i)
				{
					if((chargedManuBd_k=chargedManuBd_keys[chargedManuBd_i])!=chargedManuBd_key)
					{
						writer.writeTabs();
						writer.sb.Append(chargedManuBd_k);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nextAutoBundleTime");
		writer.sb.Append(':');
		writer.sb.Append(nextAutoBundleTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("autoChargedId");
		writer.sb.Append(':');
		writer.sb.Append(autoChargedId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("manuChargedId");
		writer.sb.Append(':');
		writer.sb.Append(manuChargedId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("noChargeBpNum");
		writer.sb.Append(':');
		writer.sb.Append(noChargeBpNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chargeBpNum");
		writer.sb.Append(':');
		writer.sb.Append(chargeBpNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("greaterCharged");
		writer.sb.Append(':');
		writer.sb.Append(greaterCharged);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("autoBundleLvs");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,long>");
		if(autoBundleLvs!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(autoBundleLvs.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!autoBundleLvs.isEmpty())
			{
				int autoBundleLvs_key=autoBundleLvs.getFreeValue();
				int[] autoBundleLvs_keys=autoBundleLvs.getKeys();
				long[] autoBundleLvs_values=autoBundleLvs.getValues();
				int autoBundleLvs_k;
				long autoBundleLvs_v;
				// Map entries print as key:value, walking the key array from the end like the
				// writers.
				for(int autoBundleLvs_i=autoBundleLvs_keys.Length-1;autoBundleLvs_i>=0;--autoBundleLvs_i)
				{
					if((autoBundleLvs_k=autoBundleLvs_keys[autoBundleLvs_i])!=autoBundleLvs_key)
					{
						autoBundleLvs_v=autoBundleLvs_values[autoBundleLvs_i];
						writer.writeTabs();
						writer.sb.Append(autoBundleLvs_k);
						writer.sb.Append(':');
						writer.sb.Append(autoBundleLvs_v);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chosenBdleLvs");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,long>");
		if(chosenBdleLvs!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(chosenBdleLvs.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!chosenBdleLvs.isEmpty())
			{
				int chosenBdleLvs_key=chosenBdleLvs.getFreeValue();
				int[] chosenBdleLvs_keys=chosenBdleLvs.getKeys();
				long[] chosenBdleLvs_values=chosenBdleLvs.getValues();
				int chosenBdleLvs_k;
				long chosenBdleLvs_v;
				for(int chosenBdleLvs_i=chosenBdleLvs_keys.Length-1;chosenBdleLvs_i>=0;--chosenBdleLvs_i)
				{
					if((chosenBdleLvs_k=chosenBdleLvs_keys[chosenBdleLvs_i])!=chosenBdleLvs_key)
					{
						chosenBdleLvs_v=chosenBdleLvs_values[chosenBdleLvs_i];
						writer.writeTabs();
						writer.sb.Append(chosenBdleLvs_k);
						writer.sb.Append(':');
						writer.sb.Append(chosenBdleLvs_v);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isInitialized");
		writer.sb.Append(':');
		writer.sb.Append(isInitialized);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives the four collections empty instances so the write methods find non-null fields; the
	/// scalar fields are left as they are.
	/// </summary>
	public override void initDefault()
	{
		manuBundleLvs=new SList<ManuBundleData>();
		chargedManuBd=new IntSet();
		autoBundleLvs=new IntLongMap();
		chosenBdleLvs=new IntLongMap();
	}
	/// <summary>
	/// Resets every scalar to its default and sets the collections to null rather than clearing
	/// them, so the object needs initDefault, a read or toCopy before it can be written without
	/// nullObjError calls.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		latestChargeTime=0L;
		maxChargeQuata=0f;
		isAeo=false;
		aeoType=0;
		manuBundleLvs=null;
		chargedManuBd=null;
		nextAutoBundleTime=0L;
		autoChargedId=0;
		manuChargedId=0;
		noChargeBpNum=0;
		chargeBpNum=0;
		greaterCharged=false;
		autoBundleLvs=null;
		chosenBdleLvs=null;
		isInitialized=false;
	}
}
