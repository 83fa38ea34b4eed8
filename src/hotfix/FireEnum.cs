namespace Hotfix
{
    /// <summary>
    /// Kinds of firework effect; the jam clear game's user actions are listened to as player events.
    /// The code shows no numbers for them: they run from 92001, clear of every other player event id.
    /// </summary>
    public enum FireEnum
    {
        JamClearUserActionAddJam = 92001,
        JamClearUserActionEnd,
        JamClearUserActionJamMaxGrid,
        JamClearUserActionJamMove,
        JamClearUserActionStart,
        JamClearUserActionStorageAreaJamMove,
        JamClearUserActionWarehouseOutput
    }
}
