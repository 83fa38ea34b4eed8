/*
 * Represents one board cell that holds at most one element, knows whether it is an aisle, and
 * turns its x and y into a board-centred position plus a child index. Init sets the coordinates
 * and position, and Reset clears them. Assigning an element binds it back to this grid. Clicks go
 * to the level manager by element type, and neighbour-change events pass straight to the element.
 */
using ET;
using UnityEngine;

namespace Hotfix
{
    /// <summary>
    /// 棋盘格子
    /// </summary>
    public class JamClearGrid
    {
        private bool m_isAisle; //是否是过道
        /// <summary>
        /// Read once when the grid is created, so the level manager must already exist then, and
        /// later size changes are not picked up.
        /// </summary>
        private int gridSizeX = Singleton<JamClearActivityManager>.Instance.levelManager.gridSizeX;
        private int gridSizeY = Singleton<JamClearActivityManager>.Instance.levelManager.gridSizeY;
        private int childIndex; //cell顺序
        public int x = -1; //cell x
        public int y = -1; //cell y
        public JamClearElementBase element; //格子上元素
        public bool isAisle => m_isAisle;
        public Vector2Int objPosition; //cell坐标

        //初始化
        public void Init(int x, int y)
        {
            this.x = x;
            this.y = y;
            m_isAisle = false;
            SetEntityPosition();
        }

        //重置
        public void Reset()
        {
            x = -1;
            y = -1;
            m_isAisle = false;
            RemoveElement();
        }

        //设置状态
        public void SetAisle(bool isAis)
        {
            // The element is refreshed after the flag changes, so it sees the new aisle state.
            m_isAisle = isAis;
            if (element != null)
                element.RushName();
        }

        //设置坐标
        public void SetEntityPosition()
        {
            var maxX = Singleton<JamClearActivityManager>.Instance.levelManager.GetMaxX();
            var maxY = Singleton<JamClearActivityManager>.Instance.levelManager.GetMaxY();
            // Centring offsets positions around the board middle, e.g. maxX 6 gives middle 3, so x
            // 1 maps to -2 * gridSizeX.
            var middle = Mathf.Ceil(maxX / 2);
            var middleY = Mathf.Ceil(maxY / 2);
            objPosition.x = (int) System.Math.Round((double) ((x - middle) * gridSizeX));
            objPosition.y = (int) System.Math.Round((double) ((y - middleY) * gridSizeY));

            // Rows are counted from the top, so a higher y gives a smaller index. E.g. maxX 6,
            // maxY 4: x 1, y 4 gives 0, and x 1, y 1 gives 18.
            var scrollrectChild = Singleton<JamClearActivityManager>.Instance.levelManager.GetMaxX()
                                  * (Singleton<JamClearActivityManager>.Instance.levelManager.GetMaxY() - y);
            childIndex = scrollrectChild + x - 1;
        }

        /// <summary>
        /// Binds the element and moves it onto this cell's position, unlike ChangeElementDataByObj,
        /// which binds without moving. A null element is refused and the current one is kept.
        /// </summary>
        public bool ChangeElementByObj(JamClearElementBase element)
        {
            if (element == null) return false;
            this.element = element;
            element.BindGrid(this);
            UpdateElementPos();
            return true;
        }

        public bool ChangeElementDataByObj(JamClearElementBase element)
        {
            if (element == null) return false;
            this.element = element;
            element.BindGrid(this);
            return true;
        }

        //刷新元素位置
        public void UpdateElementPos()
        {
            if (element == null)
                return;
            // The child index goes with the position so the element can be ordered among its
            // siblings.
            element.UpdatePos((Vector2) objPosition, childIndex);
        }

        //移除element
        public void OnJamMoveOut(JamClearElementBase emptyElement)
        {
            // The old element is dropped first, then the given empty element is bound and placed
            // here.
            RemoveElement();
            ChangeElementByObj(emptyElement);
        }

        //是否是空格子
        public bool IsNull()
        {
            return element == null;
        }

        //是否是障碍块
        public bool IsBlock()
        {
            return element != null && element.IsBlock();
        }

        //移除element
        public void RemoveElement()
        {
            element = null;
        }

        /// <summary>
        /// 点击格子
        /// </summary>
        public void OnClickElement()
        {
            if (element == null)
                return;
            // Clicks are ignored entirely while CheckOnLine reports false.
            if (!Singleton<JamClearActivityManager>.Instance.CheckOnLine())
                return;

            if (element.type == JamClearActivityManager.ElementType.Jam)
            {
                // The move runs only if the check passes, and the sound plays only when the move
                // also succeeds.
                if (Singleton<JamClearActivityManager>.Instance.levelManager.CanMoveToClearArea(this)
                    && Singleton<JamClearActivityManager>.Instance.levelManager.MoveToClearArea(this))
                {
                    GMainC.audio.playSoundByID(409,true);
                }
            }
            else if (element.type == JamClearActivityManager.ElementType.MysteryMerchant)
            {
                Singleton<JamClearActivityManager>.Instance.levelManager.OnClickMysteryMerchant(this);
            }
        }

        //格子改变
        public void OnEventBesideGridChangeAisleFirst(JamClearActivityManager.Direction direction)
        {
            // Assumes an element is present; with none, the call throws a NullReferenceException.
            element.OnEventBesideGridChangeAisleFirst(direction);
        }

        public void OnEventBesideGridChangeAisleLast(JamClearActivityManager.Direction direction)
        {
            element.OnEventBesideGridChangeAisleLast(direction);
        }

        public void OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction direction)
        {
            element.OnEventBesideGridChangeToEmptyFirst(direction);
        }

        public void OnEventBesideGridChangeToEmptyLast(JamClearActivityManager.Direction direction)
        {
            element.OnEventBesideGridChangeToEmptyLast(direction);
        }
    }
}
