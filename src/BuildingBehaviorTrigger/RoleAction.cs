namespace BuildingBehaviorTrigger
{
    /// <summary>
    /// Actions a building role can be told to play.
    /// </summary>
    public enum RoleAction
    {
        eAnimControl,
        eColliderRange
    }
}
