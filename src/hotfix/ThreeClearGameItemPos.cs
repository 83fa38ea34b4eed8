/*
 * Tile grid position: x is the column, y the row and z the floor. It prints as [x,y,z].
 */
namespace hotfix
{
    public struct ThreeClearGameItemPos
    {
        public int x;
        public int y;
        public int z;
        
        public override string ToString()
        {
            return "[" + x + "," + y + "," + z + "]";
        }
    }
}
