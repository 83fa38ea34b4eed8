/*
 * Plays a circular wipe centred on an NPC. A CrossAnimtorPostEffect added to the main camera
 * shrinks its radius to -100, text is shown, then the radius grows back to full and the action
 * completes. A per-frame update drives the radius through two stages, and isPauseTick stops it
 * while the text is on screen. OnDestory resets the stage state, stops the update and destroys the
 * effect, so it serves both the end of the second stage and teardown.
 */
using ShineEngine;
using UnityEngine;

/**
*@comment 白天黑夜交替
*/
public class BuildingTaskDayNightAction : BuildingTaskAction
{
    int keepTime;
    float tempRadius;
    float maxRadius;
    string content;
    CrossAnimtorPostEffect postEffect;
    private int npcId = -1;
    private int timeIndex = -1;
    /// <summary>
    /// Seconds to wait for the post effect to report isPrepareComplete before the action completes
    /// anyway.
    /// </summary>
    private float timeOut = 5f;
    private float protectTime = 0.0f;
    private float speed = 1f;
    private int stage;
    private bool isPauseTick;
    public BuildingTaskDayNightAction(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
        if(actionConfig.actionParams.Length>0)
        {
            npcId = actionConfig.actionParams[0][0];
            if(actionConfig.actionParams[0].Length>1)
            {
                keepTime = actionConfig.actionParams[0][1];
            }
        }
        content = LanguageConfig.getText(this.actionConfig.actionParamString);
    }
    public override void OnExcute()
    {
        var camera = Singleton<CameraMoveControl>.Instance.mainCamera;
        if (camera == null)
        {
            this.OnComplete();
            return;
        }
        GameObject cameraGo = camera.gameObject;
        CharaterEntity target = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId, false);
        
        // Without a found NPC the wipe centres on the middle of the screen; otherwise it centres
        // on the NPC's screen position, raised by half its configured height.
        Vector2 centerPos = new Vector2(Screen.width / 2f, Screen.height / 2f);
        if (target != null)
        {
            GNPCCharaterConfig gNPCCharaterConfig = GNPCCharaterConfig.getG(npcId);
            centerPos = camera.WorldToScreenPoint(target.transform.position + gNPCCharaterConfig.heigh / 2f * Vector3.up);
        }
        // The radius starts at half the larger screen side and moves at a speed that covers it in
        // 0.6 s; e.g. 1920x1080 gives 960 and 1600 per second, so shrinking to -100 takes about
        // 0.66 s.
        maxRadius = Mathf.Max(Screen.width,Screen.height) / 2f;
        speed = maxRadius / 0.6f;
        this.tempRadius = maxRadius;

        this.postEffect = cameraGo.AddComponent<CrossAnimtorPostEffect>();
        this.postEffect.centerPos = centerPos;
        this.postEffect.radius = this.tempRadius;

        this.timeIndex = TimeDriver.instance.setUpdate(this.UpdateRadius);

        base.OnExcute();
    }
    public override void OnComplete()
    {
        base.OnComplete();
    }
    public override void OnDestory()
    {
        stage = 0;
        protectTime = 0.0f;
        tempRadius = 0;
        isPauseTick = false;
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearUpdate(this.timeIndex);
        }
        this.timeIndex = -1;
        if (this.postEffect != null)
        {
            UnityEngine.Object.DestroyImmediate(this.postEffect);
        }
        this.postEffect = null;
    }
    public override int GetTaskActionType()
    {
        return 3;
    }
    void OnOneStage()
    {
        isPauseTick = true;
        // The hide callback sets stage 1 and resumes ticking, so the wipe only grows back after
        // the text closes.
        HGameUI.wordShow.setHideOverCall(()=>{
            stage = 1;
            isPauseTick = false;
        });
        HGameUI.wordShow.show(0, this.content, keepTime);
    }
    void OnSecondStage()
    {
        TimeDriver.instance.clearUpdate(timeIndex);
        timeIndex = -1;
        OnDestory();
        OnComplete();
    }
    void UpdateRadius()
    {
        if (this.postEffect == null)
        {
            this.OnComplete();
            return;
        }
        if(isPauseTick)
        {
            return;
        }
        if (this.postEffect.isPrepareComplete)
        {
            if(stage==0)
            {
                tempRadius = tempRadius - Time.deltaTime * speed;
                // Once past -100 the radius is pinned at -100, so the circle stays fully closed
                // while the text shows.
                if(this.tempRadius<=-100)
                {
                    this.postEffect.radius = -100;
                    OnOneStage();
                    return;
                }
            }else{
                tempRadius = tempRadius + Time.deltaTime * speed;
                if(this.tempRadius>=maxRadius)
                {
                    OnSecondStage(); 
                    return;
                }
            }
            this.postEffect.radius = tempRadius;
            return;
        }

        this.protectTime += Time.deltaTime;
        if (this.protectTime >= this.timeOut)
        {
            this.OnComplete();
        }

    }
}
