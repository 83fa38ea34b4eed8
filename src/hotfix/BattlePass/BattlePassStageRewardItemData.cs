/*
 * Extends the scroll view item data with two star counts, LastMaxStarNum and NeedStarNum.
 */
namespace hotfix.BattlePass;
public class BattlePassStageRewardItemData : BattlePassUtil.ScrollViewItemData
{
      public int LastMaxStarNum;
    public int NeedStarNum;
}
