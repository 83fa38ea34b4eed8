/// <summary>
/// Integer keys that PostEffectManager maps to effect views.
/// </summary>
public class PostEffectType
{
    // 老电影效果
    public const int OldMovie = 1;

    public const int CameraDream = 2;

    public const int CrossAnimator = 3;

    public const int Memory = 4;
}
