/*
 * Finds grid routes for jams over a walkability map copied from the level grid, where a true cell
 * is not an aisle and is blocked. InitMapData must run first to build the map, and OnChangeGrid
 * keeps single cells in step as the board changes. AStar searches in four directions from a start
 * cell until it expands any cell whose y equals the target y. FindShortestPath runs that search
 * once for each open cell in column 0 and keeps the route with the fewest cells. GetNeighbors and
 * Contains are the helpers the search relies on.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    public class JamClearAStarFindRoute
    {
        /// <summary>
        /// Indexed [x][y]; true means the cell cannot be entered. Rows may differ in length, which
        /// GetNeighbors checks row by row.
        /// </summary>
        private bool[][] mapData;

        public void InitMapData(JamClearGrid[][] gridMap)
        {
            mapData = new bool[gridMap.Length][];
            for (int i = 0; i < gridMap.Length; i++)
            {
                if (mapData[i] == null)
                {
                    mapData[i] = new bool[gridMap[i].Length];
                }

                for (int j = 0; j < gridMap[i].Length; j++)
                {
                    mapData[i][j] = !gridMap[i][j].isAisle;
                }
            }
        }

        /// <summary>
        /// Does nothing before InitMapData has run. After that, grid.x and grid.y must be inside
        /// the map or the array index throws.
        /// </summary>
        public void OnChangeGrid(JamClearGrid grid)
        {
            if (mapData == null)
            {
                return;
            }

            mapData[grid.x][grid.y] = !grid.isAisle;
        }

        public List<Vector2Int> AStar(int startX, int startY, int endX, int endY)
        {
            List<Node> openList = new List<Node>();
            List<Node> closeList = new List<Node>();

            Node s = new Node()
            {
                x = startX,
                y = startY
            };

            openList.Add(s);

            while (openList.Count > 0)
            {
                // Linear scan for the lowest f. Ties keep the earlier entry because the comparison
                // is strict.
                int index = 0;
                var cur = openList[index];
                for (int i = 1; i < openList.Count; i++)
                {
                    if (openList[i].f < cur.f)
                    {
                        index = i;
                        cur = openList[i];
                    }
                }

                // Only y is tested, so the search ends at the first expanded cell with y equal to
                // endY whatever its x. The parent chain is then walked back and each cell is
                // inserted at the front, giving a start-to-goal list that includes the start cell.
                if (cur.y == endY)
                {
                    var path = new List<Vector2Int>(8);
                    while (cur != null)
                    {
                        path.Insert(0, new Vector2Int(cur.x, cur.y));
                        cur = cur.parent;
                    }
                    return path;
                }

                openList.RemoveAt(index);
                closeList.Add(cur);
                List<Vector2Int> neighbors = GetNeighbors(cur);

                for (int i = 0; i < neighbors.Count; i++)
                {
                    var pos = neighbors[i];
                    var (contains, index2) = Contains(closeList, pos);
                    if (contains)
                    {
                        continue;
                    }

                    // Every step costs 1 and h is the vertical distance alone. For example, a
                    // neighbour at y 3 with endY 0 gets h 3, so f = g + 3.
                    int g = cur.g + 1;
                    int h = Mathf.Abs(pos.y - endY);
                    int f = g + h;

                    (contains, index2) = Contains(openList, pos);
                    // A cell already open is replaced by a new node only when this route reaches
                    // it with a smaller g. The open entry therefore always carries the cheapest
                    // parent found so far.
                    if (!contains || g < openList[index2].g)
                    {
                        var node = new Node()
                        {
                            x = pos.x,
                            y = pos.y,
                            parent = cur,
                            g = g,
                            h = h,
                            f = f,
                        };

                        if (!contains)
                        {
                            openList.Add(node);
                        }
                        else
                        {
                            openList[index2] = node;
                        }
                    }

                }
            }
            return null;
        }

        public List<Vector2Int> GetNeighbors(Node node)
        {
            var neighbors = new List<Vector2Int>(4);
            var directions = new List<Vector2Int>();
            directions.Add(Vector2Int.down);
            directions.Add(Vector2Int.left);
            directions.Add(Vector2Int.right);
            directions.Add(Vector2Int.up);

            var cur = new Vector2Int(node.x, node.y);
            for (int i = 0; i < directions.Count; i++)
            {
                var pos = cur + directions[i];
                // Cells off the map are skipped, including those past the end of a shorter row.
                if (pos.x < 0 || pos.x >= mapData.Length || pos.y < 0 || pos.y >= mapData[pos.x].Length)
                {
                    continue;
                }

                if (mapData[pos.x][pos.y])
                {
                    continue;
                }

                neighbors.Add(pos);
            }

            return neighbors;
        }

        public (bool, int) Contains(List<Node> list, Vector2Int pos)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].x == pos.x && list[i].y == pos.y)
                {
                    return (true, i);
                }
            }
            return (false, -1);
        }

        public List<Vector2Int> FindShortestPath(int startX, int startY)
        {
            List<Vector2Int> shortestPath = null;
            int minDistance = int.MaxValue;

            // Only path lengths are compared, so among equally short routes the one found for the
            // lowest j is kept. Null is returned when no call finds a route.
            for (int j = 0; j < mapData.Length; j++)
            {
                if (!mapData[j][0])
                {
                    List<Vector2Int> path = AStar(startX, startY, j, 0);

                    if (path != null && path.Count < minDistance)
                    {
                        minDistance = path.Count;
                        shortestPath = path;
                    }
                }
            }

            return shortestPath;
        }

        public class Node
        {
            public int x;
            public int y;
            public Node parent;
            public int g;
            public int h;
            public int f;
        }
    }
}
