/*
 * Declares an empty UI class that inherits all of its behaviour from HGameUIBase.
 */
using DG.Tweening;
using giftPack;
using src.game.config;

public class HMoreTimesUI : HGameUIBase
{

}
