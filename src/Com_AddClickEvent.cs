/*
 * Lets a character take part in building touch input. While the component is enabled, its entity's
 * game object is registered with BuildingEventSystem, and disabling removes it again. The input
 * handlers are empty, so registration is all this component adds.
 */
using UnityEngine;

public class Com_AddClickEvent : ComponentBase, IBuildingEvent
{

    public override void OnDisable()
    {
        Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
    }
    public override void OnEnable()
    {
        Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
    }

    /// <summary>
    /// Hands the building event system the character's loaded game object, which the entity only
    /// starts this component after it exists.
    /// </summary>
    public GameObject GetCurrentObject()
    {
        return m_entity.gameObject;
    }

    public void Click(GameObject collider)
    {

    }

    public void StartLongClick(GameObject collider)
    {

    }

    public void EndLongClick(GameObject collider)
    {

    }

    public void DoubleClick(GameObject collider)
    {

    }

    public void OnTouchUp(GameObject collider)
    {

    }
}
