/*
 * Declares an empty class with a do-nothing constructor and no other members.
 */
using TriPeaks.Card.CardSBNode;
using TriPeaks.Global;

namespace hotfix
{
    public class CardRestoreUtil
    {
        public CardRestoreUtil()
        {
        }
    }
}
