/*
 * Plain mutable data for one team treasure entry, with public fields and no behaviour.
 */
namespace src.hotfix
{
    public class TeamTreasureInfo
    {
        public int Index;
        public string HeadIcon;
        public string Name;
        public bool IsRewardLock;
        public long Count;
        public HRoleShowData role;
        public bool IsSelf;
    }
}
