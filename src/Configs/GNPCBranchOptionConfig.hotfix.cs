/*
 * Extends the npc branch option row with extra fields whose presence and order come from a switch
 * array, fetched from the config service under hnpcBranchOption. Each read or write first runs the
 * base layout and then wraps the extra fields in a second object block, so both directions must
 * use the same array to stay aligned.
 */
using System;
using ShineEngine;

namespace hotfix
{
	/// <summary>
	/// npc支线选项表配置(热更层,加NPC礼包字段)
	/// </summary>
	public partial class GNPCBranchOptionConfig:global::GNPCBranchOptionConfig
	{
		/// <summary>
		/// 获取
		/// </summary>
		public new static GNPCBranchOptionConfig getG(int id)
		{
			// The cast needs the stored row to be an instance of this derived type, or it throws
			// InvalidCastException; a null result passes through as null.
			return (GNPCBranchOptionConfig)global::GNPCBranchOptionConfig.getG(id);
		}

		/// <summary>
		/// 读取字节流(完整版)
		/// </summary>
		protected override void toReadBytesFull(BytesReadStream stream)
		{
			base.toReadBytesFull(stream);

			int len=stream.startReadObj();

			int[] readArr=BaseC.config.getSwitchReadWriteArr("hnpcBranchOption");

			// With no switch array, an empty block is still opened and closed, matching the write
			// side.
			if(readArr==null)
			{
				stream.endReadObj(len);
				return;
			}

			for(int i=0;i<readArr.Length;++i)
			{
				// Codes outside 1 to 4 match no case and read nothing.
				switch(readArr[i])
				{
					case 1:
					{
						giftPackRmbId=stream.readInt();
					}
						break;
					case 2:
					{
						giftPackNpcId=stream.readInt();
					}
						break;
					case 3:
					{
						giftPackSpineAnimName=stream.readUTF();
					}
						break;
					case 4:
					{
						giftPackstaticSpineAnim=stream.readUTF();
					}
						break;
				}
			}

			stream.endReadObj(len);
		}

		/// <summary>
		/// 写入字节流(完整版)
		/// </summary>
		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			base.toWriteBytesFull(stream);

			int startPos=stream.startWriteObj();

			int[] writeArr=BaseC.config.getSwitchReadWriteArr("hnpcBranchOption");

			if(writeArr==null)
			{
				stream.endWriteObj(startPos);
				return;
			}

			for(int i=0;i<writeArr.Length;++i)
			{
				switch(writeArr[i])
				{
					case 1:
					{
						stream.writeInt(giftPackRmbId);
					}
						break;
					case 2:
					{
						stream.writeInt(giftPackNpcId);
					}
						break;
					case 3:
					{
						stream.writeUTF(giftPackSpineAnimName);
					}
						break;
					case 4:
					{
						stream.writeUTF(giftPackstaticSpineAnim);
					}
						break;
				}
			}

			stream.endWriteObj(startPos);
		}
	}
}
