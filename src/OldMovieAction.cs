/*
 * Switches the old-movie post effect on the main camera on or off as a task step, then finishes at
 * once.
 */
using UnityEngine;

public class OldMovieAction : BuildingTaskAction
{
    private bool visible = true;

    public OldMovieAction(int id, int index) : base(id, index)
    {
    }

    public override void OnInit()
    {
        // A first parameter of 1 turns the effect on; any other value turns it off.
        visible = actionConfig.actionParams[0][0] == 1;
    }

    public override void OnExcute()
    {
        base.OnExcute();
        var camera = Singleton<CameraMoveControl>.Instance.mainCamera;
        // Without a camera or an effect component, the step still completes, so the group keeps
        // moving.
        if (camera == null)
        {
            OnComplete();
            return;
        }

        var oldMoviePostEffect = camera.GetComponent<OldMoviePostEffect>();
        if (oldMoviePostEffect == null)
        {
            OnComplete();
            return;
        }

        oldMoviePostEffect.enabled = visible;
        OnComplete();
    }

    /// <summary>
    /// When the camera and component exist, destroying turns the effect off, whatever this step had
    /// set.
    /// </summary>
    public override void OnDestory()
    {
        var camera = Singleton<CameraMoveControl>.Instance.mainCamera;
        if (camera == null)
        {
            return;
        }

        var oldMoviePostEffect = camera.GetComponent<OldMoviePostEffect>();
        if (oldMoviePostEffect == null)
        {
            return;
        }
        
        oldMoviePostEffect.enabled = false;
    }

    public override int GetTaskActionType()
    {
        return BuildingTaskActionType.OldMovie;
    }
}
