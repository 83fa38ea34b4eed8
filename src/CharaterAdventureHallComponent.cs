/*
 * Lets a clicked character open an adventure function: OnAwake hooks Click onto the entity's
 * clickAction, OnDestory unhooks it, and Click passes AdventureFuncId to AdventureControl.
 */
using UnityEngine;

public class CharaterAdventureHallComponent : ComponentBase
{
    CharaterEntity _characterEntity;

    public int AdventureFuncId = 0;

    public override void OnAwake(CharaterEntityNew entity)
    {
        base.OnAwake(entity);
        // If the owner is not a CharaterEntity, nothing is subscribed and _characterEntity stays
        // null, which OnDestory checks before unsubscribing.
        var temp = m_entity as CharaterEntity;
        if (temp == null)
        {
            return;
        }
        _characterEntity = temp;
        _characterEntity.clickAction += Click;
    }

    public override void OnDestory()
    {
        base.OnDestory();
        if (_characterEntity == null)
        {
            return;
        }
        _characterEntity.clickAction -= Click;
    }


    private void Click()
    {
        if (AdventureFuncId > 0)
        {
            Singleton<AdventureControl>.Instance.OnClickFuncEventIcon(AdventureFuncId);
        }
    }
}
