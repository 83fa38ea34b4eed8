/*
 * Describes one card node: an instance id, two original number fields, a node type, a buff id and
 * a list of int parameters. Stream order is instanceId, originalNum, originalBigNum, nodeType,
 * buffId, then the parameter count and values, which differs from declaration order, so read and
 * write must be edited together. toCopy gives this object its own parameter list, while
 * toShadowCopy shares the source's IntList. CardRecordItemData keeps these nodes in its map keyed
 * by int.
 */
using ShineEngine;

	public class CardRecordNodeData : BaseData
	{
		public const int dataID = 6340;

		/** 节点唯一客户端id(默认为格子序号) */
		public int instanceId;

		/** 卡原始数值 */
		public int originalNum;

		/// <summary>
		/// Declared third but read and written fourth, after originalBigNum.
		/// </summary>
		public int nodeType;

		/** 卡节点参数列表 */
		public IntList nodeParams;

		/** buffId */
		public int buffId;

		/** 大数原始数值 */
		public int originalBigNum;

		public CardRecordNodeData()
		{
			_dataID = dataID;
		}

		public override string getDataClassName()
		{
			return "CardRecordNodeData";
		}

		/// <summary>
		/// originalBigNum is read third, ahead of nodeType, to match toWriteBytesFull; swapping any
		/// two reads would shift every later value.
		/// </summary>
		protected override void toReadBytesFull(BytesReadStream stream)
		{
			int _off1_ = stream.startReadObj();
			instanceId = stream.readInt();
			originalNum = stream.readInt();
			originalBigNum = stream.readInt();
			nodeType = stream.readInt();
			buffId = stream.readInt();
			int _len3_;
			int _length3_ = (_len3_ = stream.readLen());

			// An existing list is cleared and refilled and a null one is replaced, so after the
			// loop the list holds just the values read.
			if(nodeParams != null)
			{
				nodeParams.clear();
				nodeParams.ensureCapacity(_len3_);
			}
			else
			{
				nodeParams = new IntList();
			}

			IntList _list4_ = nodeParams;

			// The counter only repeats the read count times; values are appended in stream order.
			for(int _i3_ = _len3_ - 1; _i3_ >= 0; --_i3_)
			{
				int _v3_;
				_v3_ = stream.readInt();
				_list4_.add(_v3_);
			}

			stream.endReadObj(_off1_);
		}

		/// <summary>
		/// A null nodeParams is reported through nullObjError and no count is written for it.
		/// </summary>
		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			int _off1_ = stream.startWriteObj();
			stream.writeInt(instanceId);
			stream.writeInt(originalNum);
			stream.writeInt(originalBigNum);
			stream.writeInt(nodeType);
			stream.writeInt(buffId);

			if(nodeParams != null)
			{
				stream.writeLen(nodeParams.size());

				if(!nodeParams.isEmpty())
				{
					int[] _values2_ = nodeParams.getValues();
					int _v2_;

					for(int _i2_ = 0,_len2_ = nodeParams.length();_i2_ < _len2_;++_i2_)
					{
						_v2_ = _values2_[_i2_];
						stream.writeInt(_v2_);
					}
				}
			}
			else
			{
				nullObjError("nodeParams");
			}

			stream.endWriteObj(_off1_);
		}

		/// <summary>
		/// Same field order as the Full read, without the object frame.
		/// </summary>
		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			instanceId = stream.readInt();
			originalNum = stream.readInt();
			originalBigNum = stream.readInt();
			nodeType = stream.readInt();
			buffId = stream.readInt();
			int _len1_;
			int _length1_ = (_len1_ = stream.readLen());

			if(nodeParams != null)
			{
				nodeParams.clear();
				nodeParams.ensureCapacity(_len1_);
			}
			else
			{
				nodeParams = new IntList();
			}

			IntList _list2_ = nodeParams;

			for(int _i1_ = _len1_ - 1; _i1_ >= 0; --_i1_)
			{
				int _v1_;
				_v1_ = stream.readInt();
				_list2_.add(_v1_);
			}
		}

		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			stream.writeInt(instanceId);
			stream.writeInt(originalNum);
			stream.writeInt(originalBigNum);
			stream.writeInt(nodeType);
			stream.writeInt(buffId);

			if(nodeParams != null)
			{
				stream.writeLen(nodeParams.size());

				if(!nodeParams.isEmpty())
				{
					int[] _values1_ = nodeParams.getValues();
					int _v1_;

					for(int _i1_ = 0,_len1_ = nodeParams.length();_i1_ < _len1_;++_i1_)
					{
						_v1_ = _values1_[_i1_];
						stream.writeInt(_v1_);
					}

					return;
				}
			}
			else
			{
				nullObjError("nodeParams");
			}
		}

		/// <summary>
		/// nodeParams is shared by reference, so a change to one object's parameters shows in the
		/// other.
		/// </summary>
		protected override void toShadowCopy(BaseData data)
		{
			if(!(data is CardRecordNodeData))
				return;

			CardRecordNodeData mData = (CardRecordNodeData)data;
			instanceId = mData.instanceId;
			originalNum = mData.originalNum;
			originalBigNum = mData.originalBigNum;
			nodeType = mData.nodeType;
			buffId = mData.buffId;
			nodeParams = mData.nodeParams;
		}

		/// <summary>
		/// Copies the scalars, then each int of the source list into this object's own list,
		/// reusing it when present; a null source list makes this one null and calls nullObjError.
		/// </summary>
		protected override void toCopy(BaseData data)
		{
			if(!(data is CardRecordNodeData))
				return;

			CardRecordNodeData mData = (CardRecordNodeData)data;
			instanceId = mData.instanceId;
			originalNum = mData.originalNum;
			originalBigNum = mData.originalBigNum;
			nodeType = mData.nodeType;
			buffId = mData.buffId;

			if(mData.nodeParams != null)
			{
				if(nodeParams != null)
				{
					nodeParams.clear();
					nodeParams.ensureCapacity(mData.nodeParams.size());
				}
				else
				{
					nodeParams = new IntList();
				}

				IntList _listT_ = nodeParams;

				if(!mData.nodeParams.isEmpty())
				{
					int[] _valuesS_ = mData.nodeParams.getValues();
					int _vT_;

					for(int _iT_ = 0,_lenT_ = mData.nodeParams.length(); _iT_ < _lenT_; ++_iT_)
					{
						_vT_ = _valuesS_[_iT_];
						_listT_.add(_vT_);
					}
				}
			}
			else
			{
				nodeParams = null;
				nullObjError("nodeParams");
			}
		}

		/// <summary>
		/// Compares the scalars first, then the parameters by size and index, so [1, 2] and [2, 1]
		/// differ; a null list equals only another null list.
		/// </summary>
		protected override bool toDataEquals(BaseData data)
		{
			CardRecordNodeData mData = (CardRecordNodeData)(data);

			if(instanceId != mData.instanceId)
			{
				return false;
			}

			if(originalNum != mData.originalNum)
			{
				return false;
			}

			if(originalBigNum != mData.originalBigNum)
			{
				return false;
			}

			if(nodeType != mData.nodeType)
			{
				return false;
			}

			if(buffId != mData.buffId)
			{
				return false;
			}

			if(mData.nodeParams != null)
			{
				if(nodeParams == null)
				{
					return false;
				}

				if(nodeParams.size() != mData.nodeParams.size())
				{
					return false;
				}

				IntList _list1_ = nodeParams;
				IntList _list2_ = mData.nodeParams;

				for(int _i1_ = _list1_.size() - 1,_v2_ = 0;_v2_ <= _i1_;++_v2_)
				{
					int _v1_ = _list1_.get(_v2_);
					int _v2C_ = _list2_.get(_v2_);

					if(_v1_ != _v2C_)
					{
						return false;
					}
				}
			}
			else if(nodeParams != null)
			{
				return false;
			}

			return true;
		}

		protected override void toWriteDataString(DataWriter writer)
		{
			writer.writeTabs();
			writer.sb.Append("instanceId");
			writer.sb.Append(':');
			writer.sb.Append(instanceId);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("originalNum");
			writer.sb.Append(':');
			writer.sb.Append(originalNum);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("originalBigNum");
			writer.sb.Append(':');
			writer.sb.Append(originalBigNum);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("nodeType");
			writer.sb.Append(':');
			writer.sb.Append(nodeType);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("buffId");
			writer.sb.Append(':');
			writer.sb.Append(buffId);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("nodeParams");
			writer.sb.Append(':');
			writer.sb.Append("List<int>");

			if(nodeParams != null)
			{
				IntList _list1_ = nodeParams;
				int _len1_ = _list1_.size();
				writer.sb.Append('(');
				writer.sb.Append(_len1_);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				int _v1_;
				for (int _i1_ = 0;_i1_ < _len1_;++_i1_)
				{
					_v1_ = _list1_.get(_i1_);
					writer.writeTabs();
					writer.sb.Append(_i1_);
					writer.sb.Append(':');
					writer.sb.Append(_v1_);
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
		/// Only nodeParams needs a value here; the int fields already start at 0.
		/// </summary>
		public override void initDefault()
		{
			nodeParams = new IntList();
		}

		/// <summary>
		/// Clears the parameter list reference, which initDefault or the next read creates again.
		/// </summary>
		protected override void toRelease(DataPool pool)
		{
			instanceId = 0;
			originalNum = 0;
			originalBigNum = 0;
			nodeType = 0;
			buffId = 0;
			nodeParams = null;
		}
	}
