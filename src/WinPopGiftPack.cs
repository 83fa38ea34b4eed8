/*
 * Passes the countIn setting to the player util's gift pack opener.
 */
using UnityEngine;
using ShineEngine;
using Tripeaks.Utils;

public class WinPopGiftPack:WinPopBase
{
    public override void execute()
    {
        HGameC.playerUtil.OpenGiftPack(countIn);
    }
}
