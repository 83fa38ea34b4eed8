/*
 * Declares an empty KlondikeRestoreUtil class in the Klondike namespace, with no members.
 */
namespace Klondike;

public class KlondikeRestoreUtil
{
    
}
