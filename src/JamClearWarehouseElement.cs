/*
 * Warehouse board element: a blocking element that holds a queue of jam types in
 * gridData.JamAssetTypeList and shows its length. BindData drops the mystery merchant entry when
 * levelManager reports that it cannot appear, and revoke events put a type back at the front. When
 * the cell on the facing side becomes empty and items remain, the element asks levelManager to
 * push one out. On success it plays a squash-and-stretch sequence that refreshes the count at the
 * end. BindGameObject picks one of four child visuals by facing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix;

/// <summary>
/// 仓库Element
/// </summary>
public class JamClearWarehouseElement : JamClearElementBase
{
    private Transform animTransform;
    private Text countText;
    private Sequence tween;
    
    public JamClearWarehouseElement()
    {
        type = JamClearActivityManager.ElementType.Warehouse;
        isBlock = true;
    }

    /// <summary>
    /// Only the first merchant key is examined. RemoveAt changes gridData's own list, and the break
    /// right after means the shifted index is never read.
    /// </summary>
    public override void BindData(GridData gridData)
    {
        base.BindData(gridData);
        for (int i = 0; i < gridData.JamAssetTypeList.Count; i++)
        {
            if (gridData.JamAssetTypeList[i] ==
                JamClearActivityManager.Instance.levelManager.MysteryMerchantKeyInWarehouseConfig)
            {
                if (!JamClearActivityManager.Instance.levelManager.IsMysteryMerchantCanAppear())
                {
                    gridData.JamAssetTypeList.RemoveAt(i);
                }

                break;
            }
        }
        
        UpdateCountText();
    }

    public override void OnEventJamRevoke(int jamType)
    {
        // Revoked items go in at index 0, ahead of every remaining entry.
        gridData.JamAssetTypeList.Insert(0, jamType);
        UpdateCountText();
    }

    public override void OnEventMysteryMerchantRevoke()
    {
        gridData.JamAssetTypeList.Insert(0, JamClearActivityManager.Instance.levelManager.MysteryMerchantKeyInWarehouseConfig);
        UpdateCountText();
    }

    public override void BindGameObject(GameObject gameObject)
    {
        base.BindGameObject(gameObject);
        // Towards is read as a Direction; Up uses child 0, Down child 1, Right child 2 and Left
        // child 3.
        var direciton = (JamClearActivityManager.Direction) gridData.Towards;
        if (direciton == JamClearActivityManager.Direction.Up)
        {
            animTransform = gameObject.transform.GetChild(0);
        }
        else if (direciton == JamClearActivityManager.Direction.Down)
        {
            animTransform = gameObject.transform.GetChild(1);
        }
        else if (direciton == JamClearActivityManager.Direction.Left)
        {
            animTransform = gameObject.transform.GetChild(3);
        }
        else if (direciton == JamClearActivityManager.Direction.Right)
        {
            animTransform = gameObject.transform.GetChild(2);
        }
        animTransform.gameObject.SetActive(true);
        countText = animTransform.GetChild(0).GetComponent<Text>();
        UpdateCountText();
    }

    public override GameObject UnBindGameObject()
    {
        if (gameObject == null)
        {
            return null;
        }
        // Position is reset so the next binding starts from the cell origin.
        animTransform.gameObject.SetActive(false);
        animTransform.localPosition = Vector3.zero;
        countText = null;
        var destroyObj = gameObject;
        gameObject = null;
        animTransform = null;
        return destroyObj;
    }

    /// <summary>
    /// Returns quietly when unbound or without data, so list changes before BindGameObject only
    /// appear when it calls this.
    /// </summary>
    public void UpdateCountText()
    {
        if (countText == null)
        {
            return;
        }

        if (gridData == null)
        {
            return;
        }
        
        countText.text = gridData.JamAssetTypeList.Count.ToString();
    }
    
    /// <summary>
    /// 周围格子变化出现空的格子,判断是否需要去出东西
    /// </summary>
    public override void OnEventBesideGridChangeToEmptyFirst(JamClearActivityManager.Direction direction)
    {
        // Only an empty cell on the facing side with items left triggers an output attempt.
        if (((int)direction) != gridData.Towards)
        {
            return;
        }

        if (gridData.JamAssetTypeList.Count <= 0)
        {
            return;
        }
        
        if(JamClearActivityManager.Instance.levelManager.TryPushElementFromWarehouse(gridObj))
        {
            PlayOutputAnim();
        }
    }

    public void PlayOutputAnim()
    {
        // A running sequence blocks a new one, so quick successive outputs play one animation; the
        // count is refreshed when it completes.
        if (tween != null)
        {
            return;
        }

        var direction = (JamClearActivityManager.Direction) gridData.Towards;
        
        tween = DOTween.Sequence();
        // Up and Down use the X timings on horizontal scale and the Y timings on vertical scale;
        // Left and Right swap the axes so the stretch runs along the other direction. In each case
        // the first pair scales up and the second returns both axes to 1.
        if (direction == JamClearActivityManager.Direction.Up || direction == JamClearActivityManager.Direction.Down)
        {
            tween.Append(PlayXAction(AnimationTimer.WarehouseOutputScaleUpX, AnimationTimer.WarehouseOutputScaleUpXTime));
            tween.Join(PlayYAction(AnimationTimer.WarehouseOutputScaleUpY, AnimationTimer.WarehouseOutputScaleUpYTime).
                SetDelay(AnimationTimer.WarehouseOutputScaleUpYDelay));
            tween.Append(PlayXAction(1.0f, AnimationTimer.WarehouseOutputScaleDownXTime));
            tween.Join(PlayYAction(1.0f, AnimationTimer.WarehouseOutputScaleDownYTime).
                SetDelay(AnimationTimer.WarehouseOutputScaleDownYDelay));
        }
        else
        {
            tween.Append(PlayYAction(AnimationTimer.WarehouseOutputScaleUpX, AnimationTimer.WarehouseOutputScaleUpXTime));
            tween.Join(PlayXAction(AnimationTimer.WarehouseOutputScaleUpY, AnimationTimer.WarehouseOutputScaleUpYTime).
                SetDelay(AnimationTimer.WarehouseOutputScaleUpYDelay));
            tween.Append(PlayYAction(1.0f, AnimationTimer.WarehouseOutputScaleDownXTime));
            tween.Join(PlayXAction(1.0f, AnimationTimer.WarehouseOutputScaleDownYTime).
                SetDelay(AnimationTimer.WarehouseOutputScaleDownYDelay));
        }
        tween.SetAutoKill(true);
        tween.OnComplete(() =>
        {
            tween = null; 
            UpdateCountText();
        });
        tween.Play();
    }

    /// <summary>
    /// Returns the tween so PlayOutputAnim can append or join it into its sequence.
    /// </summary>
    public Tweener PlayXAction(float xValue, float timer)
    {
        return animTransform.DOScaleX(xValue, timer);
    }
    
    public Tweener PlayYAction(float yValue, float timer)
    {
        return animTransform.DOScaleY(yValue, timer);
    }
}
