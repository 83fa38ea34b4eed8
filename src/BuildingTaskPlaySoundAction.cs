/// <summary>
/// Plays the sound whose id is actionParams[0][0] and completes straight away, without waiting for
/// playback to end.
/// </summary>
class BuildingTaskPlaySoundAction:BuildingTaskAction
{
    int soundId;
    public BuildingTaskPlaySoundAction(int id, int index) : base(id, index)
    {
    }
    public override void OnInit()
    {
        // No length is checked, so an empty actionParams throws here.
        soundId = actionConfig.actionParams[0][0];
    }
    public override void OnExcute()
    {
        GMainC.audio.playSoundByID(soundId ,true);
        this.OnComplete();
    }
    public override void OnComplete()
    {
        base.OnComplete();
    }

    public override void OnDestory()
    {
    }

    public override int GetTaskActionType()
    {
        return 8;
    }
}
