/*
 * Item entity that the pipeline manager creates for roomType 11 rooms. A click forwards the id
 * stored by SetData, together with this entity, to NewTownControl.OnClickRoomReward. Long and
 * double clicks do nothing.
 */
using UnityEngine;

public class NewTownItemEntity : BuildItemEntity
{
    private int _id;
    private bool _isUnlock;

    public NewTownItemEntity(int roomId, int itemId): base(roomId, itemId)
    {
        
    }

    public void SetData(int id, bool isUnlock)
    {
        _id = id;
        _isUnlock = isUnlock;
    }
    

    public override void Click(GameObject collider)
    {
        Singleton<NewTownControl>.Instance.OnClickRoomReward(_id, this);
    }

    public override void StartLongClick(GameObject collider)
    {
        
    }

    public override void EndLongClick(GameObject collider)
    {

    }

    public override void DoubleClick(GameObject collider)
    {
        
    }
}
