/*
 * Holds one board cell: its item type, its view element, and two overlay flags, one for a
 * placement tip and one for a temporary fill. The constructor positions the element from the cell
 * coordinates and starts it empty. SetType changes the item and plays a clear effect when a filled
 * cell empties. The isFulled family answers occupancy with or without the overlay flags, and
 * GetSprite resolves art from the shared sprite tables.
 */
using UnityEngine;
using DG.Tweening;
using static hotfix.TBlockDefine;

namespace hotfix
{
    /// <summary>
    /// 格子单元
    /// </summary>
	public class TBlockGridCell
    {
        public int x;
        public int y;
        public int itemType;
        public int imgtype;
        private bool tipShow=false;
        private bool TempFull = false;
        private UIElement_blockMapCell element;
        public TBlockGridCellData data;
        public TBlockGridCell()
        {

        }
        public TBlockGridCell(UIElement_blockMapCell element,TBlockGridCellData data)
        {
            this.element = element;
            this.data = data;
            // Centers the element in its cell: column x maps to (x+1)*96-48, so x=0 sits at 48 and
            // x=7 at 720. Rows follow the same formula.
            element.transform.localPosition = new Vector3((data.x+1) * CellSize- CellSize*0.5f, (data.y+1) * CellSize- CellSize * 0.5f , 0);
            tipShow = false;
            element.tip.setActive(false);
            element.item.setActive(false);
            element.Effect_Block_xiaochu.setActive(false);
            this.itemType = (int)ItemType.none;
        }

        /// <summary>
        /// 显示Tip
        /// </summary>
        public void ShowTip(bool show,int type)
        {
            // Repeated calls with the same value return early; the type argument is not read.
            if (tipShow == show)
            {
                return;
            }
            tipShow = show;
            element.tip.setActive(tipShow);
        }

        /// <summary>
        /// 显示Tip
        /// </summary>
        public bool ShowTipDestroy(bool show,int type=0)
        {
            // The preview layer is toggled only while no placement tip is shown.
            if (!tipShow)
            {
                element.itemActive.setActive(show);
            }
            this.imgtype = this.itemType;
            if (show)
            {
                this.imgtype = type;
            }
            // Sprites are swapped only for item types below 1000, so larger types keep their art.
            // The returned value tells the caller whether a tip covers the cell.
            if (itemType < 1000)
            {
                var val = this.GetSprite(imgtype);
                element.item.image.sprite = val;
                element.itemActive.image.sprite = val;
            }
            return tipShow;
        }

        /// <summary>
        /// 改变类型
        /// </summary>
        public void SetType(ItemType type,bool isDelay=false)
        {
            if (type == ItemType.bomb)
            {
                type = ItemType.none;
            }
            // The clear effect shows only when a filled cell becomes empty. It is hidden 2 s later
            // if the element and effect still exist.
            if (this.itemType > 0 && type == ItemType.none)
            {
                element.Effect_Block_xiaochu.setActive(true);
                ShineEngine.TimeDriver.instance.setTimeOut(() =>
                {
                    if(element!=null && element.Effect_Block_xiaochu != null)
                    {
                        element.Effect_Block_xiaochu.setActive(false);
                    }
                }, 2000);
            }
            this.itemType = (int)type;
            if (isDelay)
            {
                // The delayed update reads itemType when the 700 ms timer fires, so a later
                // SetType call made before then decides what shows.
                ShineEngine.TimeDriver.instance.setTimeOut(() =>
{
element.item.setActive(this.itemType > 0);
if (this.itemType > 0)
{
element.item.image.sprite = this.GetSprite(this.itemType);
}
}, 700);
            }
            else
            {
                element.item.setActive(type > ItemType.none);
                if (type > ItemType.none)
                {
                    element.item.image.sprite = this.GetSprite(this.itemType);
                }
            }

            // The preview layer always gets the new sprite but is hidden, and the tip object is
            // hidden with it.
            element.itemActive.image.sprite = this.GetSprite(this.itemType);
            element.itemActive.setActive(false);
            element.tip.setActive(false);
        }


        public Sprite GetSprite(int type)
        {
            // The spriteList_1 table wins over spriteList, and a type found in neither gives null.
            if (data.spriteList_1.TryGetValue(type, out Sprite sprite_1))
            {
                return sprite_1;
            }
            else if (data.spriteList.TryGetValue(type, out Sprite sprite_0))
            {
                return sprite_0;
            }
            return null;
        }
        /// <summary>
        /// 重置
        /// </summary>
        public void ReSet()
        {
            this.SetType(ItemType.none);
        }

        /// <summary>
        /// 获得位置
        /// </summary>
        public Vector3 GetPos()
        {
            return element.transform.position;
        }

        public bool isFulled()
        {
            return this.itemType > 0;
        }

        public void SetTempFull(bool full)
        {
            this.TempFull = full;
        }

        /// <summary>
        /// Temp and tip marks make a cell count as filled in checks without placing an item in it.
        /// </summary>
        public bool isTempFull()
        {
            return this.itemType > 0 || this.TempFull;
        }

        public bool isTipFulled()
        {
            return this.itemType > 0 || this.tipShow;
        }

        public bool isFulledType(isFulledType type)
        {
            if(type == TBlockDefine.isFulledType.normal)
            {
                return this.itemType > 0;
            }   
            else if (type == TBlockDefine.isFulledType.tips)
            {
                return this.itemType > 0 || this.tipShow;
            }
            else if (type == TBlockDefine.isFulledType.temp)
            {
                return this.itemType > 0 || this.TempFull;
            }
            return false;
        }


        /// <summary>
        /// 飞分
        /// </summary>
        public void FlyScore(Vector3 target)
        {
            // The effect starts at the cell and moves to the target in 1 s with an InBack ease,
            // then hides.
            element.Effect_Ui_jingyan_feixing.setActive(true);
            element.Effect_Ui_jingyan_feixing.transform.position = element.transform.position;
            element.Effect_Ui_jingyan_feixing.transform.DOMove(target, 1f).SetEase(Ease.InBack).OnComplete(() => {
                element.Effect_Ui_jingyan_feixing.setActive(false);
                })
                ;
        }


    }
}
