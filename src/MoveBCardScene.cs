/*
 * Plays the opening for a desktop whose cards rise from below: cardStartAnim runs the rise, then
 * the spare start animation, a short wait, and finally the flip of the desktop set.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 跳伞平铺牌面
/// 
/// </summary>
public class MoveBCardScene : NormalCardScene
{
	public MoveBCardScene(GMapLevelConfig config, Transform parenTransform) : base(config, parenTransform)
	{
	}

	protected override System.Collections.IEnumerator cardStartAnim()
	{
		yield return desktopMoveBottomTop();
		yield return spareStartAnim();
		yield return wait05;
		yield return desktopStartFlipAnim(_desktopSets, false);
	}

	private System.Collections.IEnumerator desktopMoveBottomTop()
	{
        var cutHeight = Screen.height / desktopScale;
        cutHeight =
            cutHeight < TriPeaks.Global.ConstData.BASE_HEIGHT ? TriPeaks.Global.ConstData.BASE_HEIGHT : cutHeight;
        _desktopSets.forEach(
            (instanceID) =>
		{
			var node = _nodeMap.get(instanceID);
			// Each card starts below its stored layout position by cutHeight. For example, a
			// screen height of 2400 at scale 2 gives 1200, but if that is below BASE_HEIGHT then
			// BASE_HEIGHT is used instead.
			node.transform.localPosition = node.nodeData.localPosition - new Vector3(0, cutHeight);
		});
		_desktopSets.forEach(
            (instanceID) => { _nodeMap.get(instanceID).beforeCardMoveIn(); });
		yield return wait1;
		_desktopSets.forEach(
            (instanceID) => { _nodeMap.get(instanceID).desktopMoveBottomTop(); });
		yield return new WaitForSeconds(CardResource.DESKTOP_ANIM_START_PLAY_TIME_F);
	}
}
