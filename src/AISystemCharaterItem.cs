/// <summary>
/// Character AI item that AISystem.CreateAI builds for AIType.Charater. Every override only calls
/// the AISystemItem base, so it behaves exactly like the base.
/// </summary>
public class AISystemCharaterItem : AISystemItem
{
    public override void TickAI()
    {
        base.TickAI();
        
    }

    protected override void CompleteAI()
    {
        base.CompleteAI();
    }

    protected override void FindNextAI()
    {
        base.FindNextAI();
    }

    public override void PauseAI()
    {
        base.PauseAI();
    }

    public override void ResumeAI()
    {
        base.ResumeAI();
    }

    public override void StopAI()
    {
        base.StopAI();
    }
}
