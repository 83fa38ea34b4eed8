using System;

namespace Tripeaks.Utils.bean
{
	/// <summary>
	/// The branch story state of one npc, as the logs write it (lists as JSON text).
	/// </summary>
	[Serializable]
	public class NpcBranchBean
	{
		/// <summary>The npc's id.</summary>
		public int npcIds;
		/// <summary>The npc's favour.</summary>
		public int favor;
		/// <summary>The favour of the current step.</summary>
		public int stepFavor;
		/// <summary>The chapters read (JSON).</summary>
		public string chapters;
		/// <summary>The chapters unlocked (JSON).</summary>
		public string unlockedChapters;
		/// <summary>The options chosen (JSON).</summary>
		public string options;
		/// <summary>The favour rewards got (JSON).</summary>
		public string favorRewarded;
	}
}
