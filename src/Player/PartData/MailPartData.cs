/*
 * Holds a list of MailData entries and two int counters, and moves them through byte streams,
 * copies, equality checks and text output. Each read method consumes fields in the same order as
 * its matching write method: list length, each element, mailNum, then newNum. The full pair wraps
 * that sequence in start/end object markers and the simple pair does not, so the two pairs lay out
 * their bytes differently. Copying, comparison and release all treat the list and the two counters
 * as the whole state.
 */
using ShineEngine;

/// <summary>
/// 邮件部件数据
/// </summary>
public class MailPartData:BaseData
{
	/// <summary>
	/// 邮件组
	/// </summary>
	public SList<MailData> mails;

	/// <summary>
	/// 邮件数
	/// </summary>
	public int mailNum;

	/// <summary>
	/// 未读邮件数
	/// </summary>
	public int newNum;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2019;

	public MailPartData()
	{
		// Stores the type ID 2019 in the inherited _dataID field, so every instance carries the
		// value declared in dataID.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "MailPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is handed back to endReadObj at the end of the method; every
		// read in between belongs to this object.
		int _off=stream.startReadObj();

		{
			int mailsLen=stream.readLen();
			// An existing list is cleared and reused rather than replaced, so any other holder of
			// the same SList reference, for example one set up by toShadowCopy, sees the new
			// contents.
			if(mails!=null)
			{
				mails.clear();
				mails.ensureCapacity(mailsLen);
			}
			else
			{
				mails=new SList<MailData>();
			}
			SList<MailData> mailsT=mails;
			// The loop counts down only to run mailsLen times, and elements are still appended in
			// stream order; with mailsLen 3 it runs for 2, 1 and 0 and adds three entries at
			// indexes 0, 1 and 2.
			for(int mailsI=mailsLen - 1;mailsI >= 0;--mailsI)
			{
				MailData mailsV;
				{
					BaseData mailsV_b=stream.readDataFullNotNull();
					if(mailsV_b!=null)
					{
						if(mailsV_b is MailData)
						{
							mailsV=(MailData)mailsV_b;
						}
						else
						{
							mailsV=new MailData();
							// True when the read object's type is MailData or one of its base
							// classes, so such an object is shadow-copied into a fresh MailData; a
							// type outside that chain is passed to throwTypeReadError.
							if(!mailsV_b.GetType().IsAssignableFrom(typeof(MailData)))
							{
								stream.throwTypeReadError(typeof(MailData),mailsV_b.GetType());
							}
							mailsV.shadowCopy(mailsV_b);
						}
					}
					else
					{
						mailsV=null;
					}
				}
				mailsT.add(mailsV);
			}
		}
		// The counters come after the list, the same position toWriteBytesFull gives them.
		mailNum=stream.readInt();
		newNum=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		if(mails!=null)
		{
			// The count is written even when the list is empty, so the reader finds 0 and then
			// goes straight to the counters.
			stream.writeLen(mails.size());
			if(!mails.isEmpty())
			{
				MailData[] mailsValues=mails.getValues();
				// Bounded by length(), not by the size of the array returned from getValues.
				for(int mailsI=0,mailsLen=mails.length();mailsI<mailsLen;++mailsI)
				{
					MailData mailsV=mailsValues[mailsI];
					if(mailsV!=null)
					{
						stream.writeDataFullNotNull(mailsV);
					}
					else
					{
						nullObjError("mailsV");
					}
				}
			}
		}
		else
		{
			nullObjError("mails");
		}
		stream.writeInt(mailNum);
		stream.writeInt(newNum);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			int mailsLen=stream.readLen();
			if(mails!=null)
			{
				mails.clear();
				mails.ensureCapacity(mailsLen);
			}
			else
			{
				mails=new SList<MailData>();
			}
			SList<MailData> mailsT=mails;
			for(int mailsI=mailsLen - 1;mailsI >= 0;--mailsI)
			{
				MailData mailsV;
				// A plain cast: a null result stays null, and any object that is not a MailData
				// throws InvalidCastException; there is no base-type conversion as in the full
				// read.
				mailsV=(MailData)stream.readDataSimpleNotNull();
				mailsT.add(mailsV);
			}
		}
		mailNum=stream.readInt();
		newNum=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// No object markers here; the list, mailNum and newNum follow the order toReadBytesSimple
		// expects.
		if(mails!=null)
		{
			stream.writeLen(mails.size());
			if(!mails.isEmpty())
			{
				MailData[] mailsValues=mails.getValues();
				for(int mailsI=0,mailsLen=mails.length();mailsI<mailsLen;++mailsI)
				{
					MailData mailsV=mailsValues[mailsI];
					if(mailsV!=null)
					{
						stream.writeDataSimpleNotNull(mailsV);
					}
					else
					{
						nullObjError("mailsV");
					}
				}
			}
		}
		else
		{
			nullObjError("mails");
		}
		stream.writeInt(mailNum);
		stream.writeInt(newNum);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is MailPartData))
			return;

		MailPartData mData=(MailPartData)data;

		// The list reference is shared, not duplicated: afterwards both objects hold one SList, so
		// a later read or deep copy into either clears and refills it for both.
		mails=mData.mails;
		mailNum=mData.mailNum;
		newNum=mData.newNum;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is MailPartData))
			return;

		MailPartData mData=(MailPartData)data;

		if(mData.mails!=null)
		{
			if(mails!=null)
			{
				mails.clear();
				mails.ensureCapacity(mData.mails.size());
			}
			else
			{
				mails=new SList<MailData>();
			}
			SList<MailData> mailsT=mails;
			if(!mData.mails.isEmpty())
			{
				MailData[] mailsValues=mData.mails.getValues();
				for(int mailsI=0,mailsLen=mData.mails.length();mailsI<mailsLen;++mailsI)
				{
					MailData mailsV=mailsValues[mailsI];
					if(mailsV!=null)
					{
						// Each entry is cloned, so the copy's MailData objects are independent of
						// the source; a null source entry keeps its slot as null so indexes stay
						// aligned.
						mailsT.add((MailData)mailsV.clone());
					}
					else
					{
						mailsT.add(null);
						nullObjError("mailsV");
					}
				}
			}
		}
		else
		{
			mails=null;
			nullObjError("mails");
		}
		mailNum=mData.mailNum;
		newNum=mData.newNum;
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes data is a MailPartData; any other type throws InvalidCastException.
		MailPartData mData=(MailPartData)data;

		if(mData.mails!=null)
		{
			if(mails==null)
				return false;
			if(mails.size()!=mData.mails.size())
				return false;
			// Lists match only with equal size and, at every index, either both null or dataEquals
			// true; the walk starts at the last index.
			for(int mailsI=mails.size() - 1;mailsI >= 0;--mailsI)
			{
				if(mData.mails.get(mailsI)!=null)
				{
					if(mails.get(mailsI)==null)
						return false;
					if(!mails.get(mailsI).dataEquals(mData.mails.get(mailsI)))
						return false;
				}
				else if(mails.get(mailsI)!=null)
					return false;
			}
		}
		else if(mails!=null)
			return false;
		if(mailNum!=mData.mailNum)
			return false;
		if(newNum!=mData.newNum)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// With two mails the output reads "mails:List<MailData>(2)", a line break, a braced block
		// of lines "0:..." and "1:...", then "mailNum:..." and "newNum:..." on their own lines.
		writer.writeTabs();
		writer.sb.Append("mails");
		writer.sb.Append(':');
		writer.sb.Append("List<MailData>");
		if(mails!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(mails.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int mailsI=0,mailsLen=mails.size();mailsI<mailsLen;++mailsI)
			{
				MailData mailsV=mails.get(mailsI);
				writer.writeTabs();
				writer.sb.Append(mailsI);
				writer.sb.Append(':');
				if(mailsV!=null)
				{
					mailsV.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MailData=null");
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
		writer.sb.Append("mailNum");
		writer.sb.Append(':');
		writer.sb.Append(mailNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("newNum");
		writer.sb.Append(':');
		writer.sb.Append(newNum);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Only the list is created; both counters keep the int default 0.
		mails=new SList<MailData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the list reference and zeroes both counters, leaving the fields as a newly
		// constructed instance has them.
		mails=null;
		mailNum=0;
		newNum=0;
	}
}
