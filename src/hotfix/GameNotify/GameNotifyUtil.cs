/*
 * Declares an empty notification utility class with no members.
 */
namespace hotfix.GameNotify
{
    public class GameNotifyUtil
    {
    }
}
