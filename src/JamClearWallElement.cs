/*
 * Wall board element that picks one of three child visuals from its neighbours and can delay
 * showing it. Child 2 is used when levelManager.IsUpAndDownGridNotWall holds, child 0 when the
 * cell below is not a wall, and child 1 otherwise. PlayCreateAnimation hides the visual and shows
 * it again after a TimeDriver timeout of 300. createAnimTimer is -1 when no timeout is pending.
 */
using UnityEngine;
using Hotfix;

/// <summary>
/// 墙Element
/// </summary>
public class JamClearWallElement : JamClearElementBase
{
    private Transform animTransform;
    private int createAnimTimer = -1;

    public JamClearWallElement()
    {
        type = JamClearActivityManager.ElementType.Wall;
        isBlock = true;
    }

    public override void Reset()
    {
        base.Reset();
        DeleteTime();
    }

    public override void BindGameObject(GameObject gameObject)
    {
        base.BindGameObject(gameObject);
        if (JamClearActivityManager.Instance.levelManager.IsUpAndDownGridNotWall(gridObj))
        {
            animTransform = gameObject.transform.GetChild(2);
        }
        else if(!JamClearActivityManager.Instance.levelManager.IsDownGridWall(gridObj))
        {
            animTransform = gameObject.transform.GetChild(0);
        }
        else
        {
            animTransform = gameObject.transform.GetChild(1);
        }
        animTransform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides all three children, not only the chosen one, and cancels a pending show before giving
    /// the object back.
    /// </summary>
    public override GameObject UnBindGameObject()
    {
        if (gameObject == null)
        {
            return null;
        }
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(2).gameObject.SetActive(false);
        DeleteTime();
        var destroyObj = gameObject;
        gameObject = null;
        animTransform = null;
        return destroyObj;
    }
    
    public override void PlayCreateAnimation()
    {
        animTransform.gameObject.SetActive(false);
        createAnimTimer = ShineEngine.TimeDriver.instance.setTimeOut(() =>
        {
            animTransform.gameObject.SetActive(true);
            createAnimTimer = -1;
        },300);
    }

    /// <summary>
    /// Only positive timer ids are cleared. Reset and UnBindGameObject call this, so a pending show
    /// is cancelled when the element is released.
    /// </summary>
    public void DeleteTime()
    {
        if (createAnimTimer > 0)
        {
            ShineEngine.TimeDriver.instance.clearTimeOut(createAnimTimer);
            createAnimTimer = -1;
        }
    }
}
