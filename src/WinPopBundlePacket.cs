/// <summary>
/// Its execute override has an empty body, so running this step does nothing.
/// </summary>
public class WinPopBundlePacket : WinPopBase
{
    public override void execute()
    {
    }
}
