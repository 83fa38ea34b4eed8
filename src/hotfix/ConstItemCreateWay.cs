namespace Hotfix
{
    /// <summary>
    /// Ways an item or currency is created, as the logs record them. Ways (the way argument of
    /// addCurrency, costCurrency, addItems and addReward) of many classes meet in the same calls; these
    /// show no number, so this class takes its own range from 80901, clear of every other way class and of
    /// the code's literal ways (101..387).
    /// </summary>
    public static class ConstItemCreateWay
    {
        public const int Fromp = 80901;
    }
}
