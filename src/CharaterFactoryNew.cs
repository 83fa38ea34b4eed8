/// <summary>
/// Builds a character entity for an npc id. Every character gets a Com_Charater holding its config,
/// then a Com_Animation, and ids that BuildUtils.IsHero accepts also get Com_IsHero and
/// Com_AddClickEvent in between. Components start only after the asset loads, and this method does
/// not begin that load.
/// </summary>
public class CharaterFactoryNew
{
    public static CharaterEntityNew CreateCharater(int npcId)
    {
        CharaterEntityNew charaterEntity = new CharaterEntityNew();
        Com_Charater com_Charater = ComponentFactory.AddComponent<Com_Charater>(charaterEntity);
        com_Charater.SetCharaterData(npcId);
        if (BuildUtils.IsHero(npcId))
        {
            ComponentFactory.AddComponent<Com_IsHero>(charaterEntity);
            ComponentFactory.AddComponent<Com_AddClickEvent>(charaterEntity);
        }
        ComponentFactory.AddComponent<Com_Animation>(charaterEntity);
        return charaterEntity;
    }
}
