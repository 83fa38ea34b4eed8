/*
 * Inherits the locker book command's recording and playback as they are, adding no members.
 */
using TriPeaks.Card;
using ShineEngine;
using TriPeaks.Card.CardSBNode;

namespace hotfix
{
    public class CardPlaybackLockerCloudCommand : CardPlaybackLockerBookCommand
    {
    }
}
