/*
 * Holds a role's identity fields, level and two per-currency long arrays, and implements the
 * BaseData hooks that serialize, copy, compare, print, default and reset them. Fields go through
 * the stream in one fixed order, playerID through totalAddCurrencies. The full and simple forms
 * differ only in the startObj/endObj wrapper, so a field that is added or moved must change all
 * four stream methods together. Reads reuse an existing array when its length matches the incoming
 * one, which matters because shadow copies share those arrays by reference. initDefault gives the
 * strings and arrays non-null empty values, and toRelease clears everything back to null or zero.
 */
using ShineEngine;

/// <summary>
/// 角色部件数据
/// </summary>
public class RolePartData:BaseData
{
	/// <summary>
	/// 角色ID
	/// </summary>
	public long playerID;

	/// <summary>
	/// 账号ID
	/// </summary>
	public long userID;

	/// <summary>
	/// 账号uid
	/// </summary>
	public string uid;

	/// <summary>
	/// 平台
	/// </summary>
	public string platform;

	/// <summary>
	/// 名字
	/// </summary>
	public string name;

	/// <summary>
	/// 职业
	/// </summary>
	public int vocation;

	/// <summary>
	/// 等级
	/// </summary>
	public int level;

	/// <summary>
	/// 货币组(下标:货币类型)
	/// </summary>
	public long[] currencies;

	/// <summary>
	/// 货币累计获得组(下标:货币类型)
	/// </summary>
	public long[] totalAddCurrencies;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2013;

	public RolePartData()
	{
		// Stores this class's type ID in the inherited _dataID field when an instance is
		// constructed.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "RolePartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned by startReadObj must be handed back to endReadObj after the last
		// field. The reads between them mirror toWriteBytesFull field for field.
		int _off=stream.startReadObj();

		playerID=stream.readLong();
		userID=stream.readLong();
		uid=stream.readUTF();
		platform=stream.readUTF();
		name=stream.readUTF();
		vocation=stream.readInt();
		level=stream.readInt();
		{
			// The array is reallocated only when it is null or its length differs from the
			// incoming count. For example, an existing length-4 array with an incoming count of 4
			// is overwritten in place, while a count of 6 replaces it with a new long[6]. Because
			// toShadowCopy shares arrays, an in-place overwrite is also seen by any instance that
			// shares this array.
			int currenciesLen=stream.readLen();
			if(currencies==null || currencies.Length!=currenciesLen)
			{
				currencies=new long[currenciesLen];
			}
			long[] currenciesValues=currencies;
			for(int currenciesI=0;currenciesI<currenciesLen;++currenciesI)
			{
				long currenciesV;
				currenciesV=stream.readLong();
				currenciesValues[currenciesI]=currenciesV;
			}
		}
		{
			// Same reuse rule as currencies. A count of 0 leaves a zero-length array, not null.
			int totalAddCurrenciesLen=stream.readLen();
			if(totalAddCurrencies==null || totalAddCurrencies.Length!=totalAddCurrenciesLen)
			{
				totalAddCurrencies=new long[totalAddCurrenciesLen];
			}
			long[] totalAddCurrenciesValues=totalAddCurrencies;
			for(int totalAddCurrenciesI=0;totalAddCurrenciesI<totalAddCurrenciesLen;++totalAddCurrenciesI)
			{
				long totalAddCurrenciesV;
				totalAddCurrenciesV=stream.readLong();
				totalAddCurrenciesValues[totalAddCurrenciesI]=totalAddCurrenciesV;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Writes the same field order that toReadBytesFull reads, wrapped in the object offset
		// from startWriteObj.
		int _off=stream.startWriteObj();

		stream.writeLong(playerID);
		stream.writeLong(userID);
		stream.writeUTF(uid);
		stream.writeUTF(platform);
		stream.writeUTF(name);
		stream.writeInt(vocation);
		stream.writeInt(level);
		// A non-null array is written as its length followed by each element, so {100, 5} becomes
		// length 2, then 100, then 5. When the array is null, its field name is passed to
		// nullObjError instead.
		if(currencies!=null)
		{
			long[] currenciesValues=currencies;
			stream.writeLen(currenciesValues.Length);
			for(int currenciesI=0,currenciesLen=currenciesValues.Length;currenciesI<currenciesLen;++currenciesI)
			{
				long currenciesV=currenciesValues[currenciesI];
				stream.writeLong(currenciesV);
			}
		}
		else
		{
			nullObjError("currencies");
		}
		if(totalAddCurrencies!=null)
		{
			long[] totalAddCurrenciesValues=totalAddCurrencies;
			stream.writeLen(totalAddCurrenciesValues.Length);
			for(int totalAddCurrenciesI=0,totalAddCurrenciesLen=totalAddCurrenciesValues.Length;totalAddCurrenciesI<totalAddCurrenciesLen;++totalAddCurrenciesI)
			{
				long totalAddCurrenciesV=totalAddCurrenciesValues[totalAddCurrenciesI];
				stream.writeLong(totalAddCurrenciesV);
			}
		}
		else
		{
			nullObjError("totalAddCurrencies");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order and array handling as toReadBytesFull, but without the
		// startReadObj/endReadObj wrapper, so it pairs only with toWriteBytesSimple.
		playerID=stream.readLong();
		userID=stream.readLong();
		uid=stream.readUTF();
		platform=stream.readUTF();
		name=stream.readUTF();
		vocation=stream.readInt();
		level=stream.readInt();
		{
			int currenciesLen=stream.readLen();
			if(currencies==null || currencies.Length!=currenciesLen)
			{
				currencies=new long[currenciesLen];
			}
			long[] currenciesValues=currencies;
			for(int currenciesI=0;currenciesI<currenciesLen;++currenciesI)
			{
				long currenciesV;
				currenciesV=stream.readLong();
				currenciesValues[currenciesI]=currenciesV;
			}
		}
		{
			int totalAddCurrenciesLen=stream.readLen();
			if(totalAddCurrencies==null || totalAddCurrencies.Length!=totalAddCurrenciesLen)
			{
				totalAddCurrencies=new long[totalAddCurrenciesLen];
			}
			long[] totalAddCurrenciesValues=totalAddCurrencies;
			for(int totalAddCurrenciesI=0;totalAddCurrenciesI<totalAddCurrenciesLen;++totalAddCurrenciesI)
			{
				long totalAddCurrenciesV;
				totalAddCurrenciesV=stream.readLong();
				totalAddCurrenciesValues[totalAddCurrenciesI]=totalAddCurrenciesV;
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the object wrapper, and must keep the order
		// toReadBytesSimple reads.
		stream.writeLong(playerID);
		stream.writeLong(userID);
		stream.writeUTF(uid);
		stream.writeUTF(platform);
		stream.writeUTF(name);
		stream.writeInt(vocation);
		stream.writeInt(level);
		if(currencies!=null)
		{
			long[] currenciesValues=currencies;
			stream.writeLen(currenciesValues.Length);
			for(int currenciesI=0,currenciesLen=currenciesValues.Length;currenciesI<currenciesLen;++currenciesI)
			{
				long currenciesV=currenciesValues[currenciesI];
				stream.writeLong(currenciesV);
			}
		}
		else
		{
			nullObjError("currencies");
		}
		if(totalAddCurrencies!=null)
		{
			long[] totalAddCurrenciesValues=totalAddCurrencies;
			stream.writeLen(totalAddCurrenciesValues.Length);
			for(int totalAddCurrenciesI=0,totalAddCurrenciesLen=totalAddCurrenciesValues.Length;totalAddCurrenciesI<totalAddCurrenciesLen;++totalAddCurrenciesI)
			{
				long totalAddCurrenciesV=totalAddCurrenciesValues[totalAddCurrenciesI];
				stream.writeLong(totalAddCurrenciesV);
			}
		}
		else
		{
			nullObjError("totalAddCurrencies");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Returns without changing anything when data is not a RolePartData; toCopy below does the
		// same.
		if(!(data is RolePartData))
			return;

		RolePartData mData=(RolePartData)data;

		// Every field is assigned directly, so both instances end up sharing the same two arrays.
		// Changing an element through one instance is visible through the other.
		playerID=mData.playerID;
		userID=mData.userID;
		uid=mData.uid;
		platform=mData.platform;
		name=mData.name;
		vocation=mData.vocation;
		level=mData.level;
		currencies=mData.currencies;
		totalAddCurrencies=mData.totalAddCurrencies;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is RolePartData))
			return;

		RolePartData mData=(RolePartData)data;

		playerID=mData.playerID;
		userID=mData.userID;
		uid=mData.uid;
		platform=mData.platform;
		name=mData.name;
		vocation=mData.vocation;
		level=mData.level;
		// Unlike toShadowCopy, this copies the arrays element by element into this instance's own
		// array. It reuses the array when the lengths match and allocates a new one otherwise, so
		// later edits to the source do not show here. Strings are assigned by reference, which is
		// enough because C# strings are immutable.
		if(mData.currencies!=null)
		{
			long[] currenciesSrc=mData.currencies;
			if(currencies==null || currencies.Length!=currenciesSrc.Length)
			{
				currencies=new long[currenciesSrc.Length];
			}
			System.Array.Copy(currenciesSrc,currencies,currenciesSrc.Length);
		}
		else
		{
			// A null source array makes this array null too, and the field name is passed to
			// nullObjError.
			currencies=null;
			nullObjError("currencies");
		}
		if(mData.totalAddCurrencies!=null)
		{
			long[] totalAddCurrenciesSrc=mData.totalAddCurrencies;
			if(totalAddCurrencies==null || totalAddCurrencies.Length!=totalAddCurrenciesSrc.Length)
			{
				totalAddCurrencies=new long[totalAddCurrenciesSrc.Length];
			}
			System.Array.Copy(totalAddCurrenciesSrc,totalAddCurrencies,totalAddCurrenciesSrc.Length);
		}
		else
		{
			totalAddCurrencies=null;
			nullObjError("totalAddCurrencies");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		RolePartData mData=(RolePartData)data;

		// Compares the scalar fields first and returns false at the first difference. The string
		// comparisons use C#'s value equality for strings.
		if(playerID!=mData.playerID)
			return false;
		if(userID!=mData.userID)
			return false;
		if(uid!=mData.uid)
			return false;
		if(platform!=mData.platform)
			return false;
		if(name!=mData.name)
			return false;
		if(vocation!=mData.vocation)
			return false;
		if(level!=mData.level)
			return false;
		// Two null arrays count as equal, but a null array and a zero-length array do not.
		// Non-null arrays must match in length and then in every element, checked from the last
		// index down.
		if(mData.currencies!=null)
		{
			if(currencies==null)
				return false;
			if(currencies.Length!=mData.currencies.Length)
				return false;
			for(int currenciesI=currencies.Length - 1;currenciesI >= 0;--currenciesI)
			{
				if(currencies[currenciesI]!=mData.currencies[currenciesI])
					return false;
			}
		}
		else if(currencies!=null)
			return false;
		if(mData.totalAddCurrencies!=null)
		{
			if(totalAddCurrencies==null)
				return false;
			if(totalAddCurrencies.Length!=mData.totalAddCurrencies.Length)
				return false;
			for(int totalAddCurrenciesI=totalAddCurrencies.Length - 1;totalAddCurrenciesI >= 0;--totalAddCurrenciesI)
			{
				if(totalAddCurrencies[totalAddCurrenciesI]!=mData.totalAddCurrencies[totalAddCurrenciesI])
					return false;
			}
		}
		else if(totalAddCurrencies!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each field is printed as an indented name:value line. Arrays print as the type tag, the
		// length in parentheses and then one index:value line per element inside braces, e.g.
		// currencies:Array<long>(2) followed by 0:100 and 1:5.
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("userID");
		writer.sb.Append(':');
		writer.sb.Append(userID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("uid");
		writer.sb.Append(':');
		writer.sb.Append(uid);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("platform");
		writer.sb.Append(':');
		writer.sb.Append(platform);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("vocation");
		writer.sb.Append(':');
		writer.sb.Append(vocation);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currencies");
		writer.sb.Append(':');
		writer.sb.Append("Array<long>");
		if(currencies!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(currencies.Length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int currenciesI=0,currenciesLen=currencies.Length;currenciesI<currenciesLen;++currenciesI)
			{
				long currenciesV=currencies[currenciesI];
				writer.writeTabs();
				writer.sb.Append(currenciesI);
				writer.sb.Append(':');
				writer.sb.Append(currenciesV);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			// A null array prints as Array<long>=null, with no length or braces.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalAddCurrencies");
		writer.sb.Append(':');
		writer.sb.Append("Array<long>");
		if(totalAddCurrencies!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(totalAddCurrencies.Length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int totalAddCurrenciesI=0,totalAddCurrenciesLen=totalAddCurrencies.Length;totalAddCurrenciesI<totalAddCurrenciesLen;++totalAddCurrenciesI)
			{
				long totalAddCurrenciesV=totalAddCurrencies[totalAddCurrenciesI];
				writer.writeTabs();
				writer.sb.Append(totalAddCurrenciesI);
				writer.sb.Append(':');
				writer.sb.Append(totalAddCurrenciesV);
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

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Strings become empty and both arrays zero-length, so a freshly defaulted instance takes
		// the non-null branches in every write method. The numeric fields are left as they are.
		uid="";
		platform="";
		name="";
		currencies=new long[0];
		totalAddCurrencies=new long[0];
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets every field to zero or null when the object returns to the pool. After this, the
		// write methods take the nullObjError branches for both arrays until the arrays are set
		// again.
		playerID=0L;
		userID=0L;
		uid=null;
		platform=null;
		name=null;
		vocation=0;
		level=0;
		currencies=null;
		totalAddCurrencies=null;
	}
}
