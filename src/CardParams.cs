/*
 * Holds tunable timing, scale, rotation, offset and easing values for card animations: flipping a
 * spare card into the hand, turning hand cards into settlement gold, the +N extra-card effect,
 * clearing desk cards, and streak-reward cards. Header and Tooltip group these public fields in
 * the Unity Inspector, where serialized values replace the initializers shown here.
 */
using UnityEngine;
using DG.Tweening;

public class CardParams : MonoSingleton<CardParams>
{
	[Header("翻手牌动画参数")]
	[Tooltip("阶段1时间")]
	public float spare2HandStep1Time = 0.2f;

    [Tooltip("阶段2时间")]
    public float spare2HandStep2Time = 0.15f;

    [Tooltip("阶段1缩放")]
    public float spare2HandScale = 1.2f;

    [Tooltip("阶段1旋转")]
    public float spare2HandRotateZ = 10;

    [Tooltip("切换阶段时的位置")]
    public float spare2HandPosX = 50f;

	[Tooltip("z轴旋转1时间")]
	public float spare2HandZRotate1Time = 0.2f;

	[Tooltip("z轴旋转2时间")]
	public float spare2HandZRotate2Time = 0.15f;

	[Tooltip("子节点旋转1时间")]
	public float spare2HandRotate1Time = 0.2f;

	[Tooltip("子节点旋转2时间")]
	public float spare2HandRotate2Time = 0.15f;

	//--- 飞结算金币动画参数
	[Header("结算飞手牌动画参数")]
	[Tooltip("第1步，手牌移动旋转缩放时间")]
	public float endStep1Time = 0.2f;

	[Tooltip("第2步，金币变为不透明的时间")]
	public float endStep2GoldAppearTime = 0.2f;

	[Tooltip("第2步，金币移动到终点的时间")]
	public float endStep2GoldMoveTime = 0.2f;

	/// <summary>
	/// Staggers the cards during settlement, so each card begins its steps this long after the
	/// previous one.
	/// </summary>
	[Tooltip("每张牌变成金币的间隔")]
	public float endCard2GoldTimeSpace = 0.2f;


    //--- +N牌动画参数
    [Header("+N牌动画参数")]
	[Tooltip("第1步，+N牌放大时间")]
	public float extraStep1Time = 0.4f;
    [Tooltip("第2步，+N牌缩小透明时间")]
    public float extraStep2Time = 0.2f;

    [Tooltip("N张牌出现的间隔时间")]
    public float extraCardSpaceTime = 0.1f;

	[Tooltip("N张牌第1次移动时，移动和旋转的时间，会多旋转出去一些")]
    public float extraCard1Time = 0.8f;
	[Tooltip("N张牌第1次移动时，曲线")]
	public Ease extraCard1Ease = Ease.OutQuad;
	[Tooltip("N张牌第1次移动时，放大的时间")]
	public float extraCard1ScaleTime = 0.4f;
	[Tooltip("N张牌第1次移动时，放大值")]
	public float extraCard1Scale = 1.3f;
	[Tooltip("N张牌第1次移动时，终点位置偏移的随机数范围")]
	public int extraCard1MoveRandom = 100;
	[Tooltip("N张牌第1次移动时，终点角度偏移的随机数范围")]
	public int extraCard1RotateRandom = 10;

	[Tooltip("N张牌第2次移动时，移动的时间")]
	public float extraCard2Time = 0.5f;
	[Tooltip("N张牌第2次移动时，曲线")]
	public Ease extraCard2Ease = Ease.InQuad;

	[Tooltip("N张牌第2次移动时，旋转回来的时间")]
	public float extraCard2RotateTime = 0.1f;

    [Header("消除桌面牌动画参数")]
	[Tooltip("总运动时间")]
	public float desk2HandAllTime = 0.5f;
	
	[Tooltip("y周减速到0的时间")]
	public float desk2HandStep1Time = 0.2f;

    //--- 连击获得手牌动画参数
    [Header("连击获得手牌动画参数")]
	[Tooltip("从奖励位置移动到手牌上方，时间")]
    public float streak2SpareTime1 = 0.6f;
	[Tooltip("从奖励位置移动到手牌上方，曲线")]
	public Ease streak2Spare1Ease = Ease.OutQuad;

	[Tooltip("从手牌上方插入手牌，时间")]
	public float streak2SpareTime2 = 0.3f;
	[Tooltip("从手牌上方插入手牌，曲线")]
    public Ease streak2Spare2Ease = Ease.InQuad;

    [Tooltip("路线偏移随机数范围")]
    public int streak2SpareMoveRandom = 200;
}
