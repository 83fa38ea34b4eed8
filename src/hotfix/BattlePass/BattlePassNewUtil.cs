/*
 * Declares an empty battle pass class with no fields or methods.
 */
namespace hotfix.BattlePass;

public class BattlePassNewUtil
{
}
