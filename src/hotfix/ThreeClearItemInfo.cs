/*
 * Pairs an item id with a count and a display Type. ToString writes all three fields, separated by
 * commas, for logs.
 */
namespace hotfix
{
    public struct ThreeClearItemInfo
    {
        public int ItemId;
        public int ItemCount;
        //只限于前端数据刷新用,1表示只带图标，2表示默认，3表示有特效奖励
        public int Type;
        
        public override string ToString()
        {
            return "ItemId:" + ItemId + ",ItemCount:" + ItemCount + ",Type:" + Type+ ";";
        }
    }
}
