/// <summary>
/// Streak tester whose reward index wraps modulo the config length, so long streaks cycle rewards.
/// </summary>
public class TesterStreakClover : TriPeaks.Card.Observer.TesterStreakNormal
{
    public TesterStreakClover( TriPeaks.Card.CardTestCase Case) : base(Case){}

    // 根据好运草或者幸运牌类型，动态添加新的连击配置
    protected override GStreakBonusConfig genReward()
    {
        return GStreakBonusConfig.getG(streakBonusConfig[currentSBPointer % streakBonusConfig.Length]);
    }
}
