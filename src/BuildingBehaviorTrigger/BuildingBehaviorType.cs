namespace BuildingBehaviorTrigger
{
    /// <summary>
    /// What a building does when a trigger fires, as set on the trigger in the scene.
    /// </summary>
    public enum BuildingBehaviorType
    {
    }
}
