/*
 * Creates tester components: eliminate strategies, streak observers chosen by the level's use
 * type, and test cases chosen by scene type.
 */
using TriPeaks.EnumDeclare;
using TriPeaks;

public class TesterFactory
{
    public enum EliminateType
    {
        Normal,
        Most
    }

    private static TesterFactory _factory;

    /// <summary>
    /// Lazily creates one shared instance on first call.
    /// </summary>
    public static TesterFactory GetFactory()
    {
        if (_factory == null)
            _factory = new TesterFactory();
        return _factory;
    }

    public BaseEliminate GetEliminateCreator(EliminateType type)
    {
        if (type == EliminateType.Most)
            return new MostEliminate();
        return new NormalEliminate();
    }

    public TriPeaks.Card.Observer.TesterStreakNormal GetStreak(TriPeaks.Card.CardTestCase Case)
    {
        // Clover, Dragon and DragonFour levels get the clover streak; every other use type gets
        // the normal one.
        switch (Case.Config.useType)
        {
            case (int)NodeUseType.Clover:
            case (int)NodeUseType.Dragon:
            case (int)NodeUseType.DragonFour:
                return new TesterStreakClover(Case);
                
        }

        return new TriPeaks.Card.Observer.TesterStreakNormal(Case);
    }

    public TriPeaks.Card.CardTestCase GetTestCase(int cardSceneType)
    {
        // The two cross-match scene types use the H test case.
        if (cardSceneType == (int)CardSceneType.CrossMatch || cardSceneType == (int)CardSceneType.BoardCrossMatch)
            return new TriPeaks.Card.CardTestCaseH();
        
        return new TriPeaks.Card.CardTestCase();
    }
}
