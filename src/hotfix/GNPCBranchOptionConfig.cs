namespace hotfix
{
    public partial class GNPCBranchOptionConfig
    {
        /// <summary>NPC礼包商品</summary>
        public int giftPackRmbId;
        /// <summary>NPC礼包NPCID</summary>
        public int giftPackNpcId;
        /// <summary>NPC礼包sp播放动作</summary>
        public string giftPackSpineAnimName;
        /// <summary>NPC礼包sp静态动作</summary>
        public string giftPackstaticSpineAnim;
    }
}
