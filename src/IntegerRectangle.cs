/*
 * Integer rectangle and size holders with ids, plus a Pop helper for List.
 */
using System.Collections.Generic;
using UnityEngine;

public class IntegerRectangle
{
    public int x, y, width, height, right, bottom;
    public int id;

    public IntegerRectangle(int x = 0, int y = 0, int width = 0, int height = 0)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
        // right and bottom are fixed here; for example x 2 and width 5 give right 7, and later
        // changes to x or width do not update it.
        this.right = x + width;
        this.bottom = y + height;
    }
}

internal static class ListExtension
{
    /// <summary>
    /// Removes and returns the last item; on an empty list index -1 makes the indexer throw.
    /// </summary>
    public static T Pop<T>(this List<T> list)
    {
        var p = list.Count - 1;
        var item = list[p];
        list.RemoveAt(p);
        return item;
    }
}

public class SortableSize
{
    public int width;
    public int height;
    public int id;

    public SortableSize(int width, int height, int id)
    {
        this.width = width;
        this.height = height;
        this.id = id;
    }
}
