/*
 * A serializable record of one move: an entity id plus board and warehouse cell coordinates.
 */
namespace Hotfix
{
    [System.Serializable]
    public class UseAction
    {
        public int eliminateEntityId;
        public int xPos;
        public int yPos;
        public int warehouseGridX;
        public int warehouseGridY;
    }
}
