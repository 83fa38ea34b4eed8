/*
 * Value type for a piece's cell in the puzzle grid. == holds only when both x and y are equal, and
 * != always returns the opposite of ==.
 */
using UnityEngine;

public struct JigsawCoordinate
{
    //横向
    public int x;
    //纵向
    public int y;

    public JigsawCoordinate(int _x, int _y)
    {
        x = _x;
        y = _y;
    }

    public static bool operator ==(JigsawCoordinate x,JigsawCoordinate y)
    {
        if (x.x == y.x && x.y == y.y)
        {
            return true;
        }

        return false;
    }
    public static bool operator !=(JigsawCoordinate x,JigsawCoordinate y)
    {
        if (x.x == y.x && x.y == y.y)
        {
            return false;
        }

        return true;
    }
}
