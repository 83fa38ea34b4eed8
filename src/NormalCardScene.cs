/*
 * Normal card scene setup. Before start it sets each node's fly-star position, scales the desktop
 * to fit the vertical spread of its cards, and plays the opening animation. During that animation,
 * spare cards deal from last to first while desktop rows appear in order; afterwards the desktop
 * flip starts.
 */
using System.Collections;
using ShineEngine;
using UnityEngine;

public class NormalCardScene : CardSceneBase
{
    public NormalCardScene(GMapLevelConfig config, Transform parenTransform)
        : base(config, parenTransform) { }

    protected override void beforeStart()
    {
        _nodeMap.forEach((k, v) =>
        {
            if (null != v)
                v.setFlyStarPos();
        });
    }

    protected override void computeScaleOfDesktop()
    {
        //能计算看到最低的Y和最高的Y差值，就能计算出应该缩放的系数

        float min = -1;
        // A value of -1 marks min and max as unset until the first card's y is read.
        float max = -1;

        _desktopSets.forEach((insID) => {
            var nodeData = _nodeMap.get(insID).nodeData;
            var y = nodeData.localPosition.y;


            if (min == -1)
            {
                min = y;
                max = y;
            }
            else
            {
                if (y > max)
                    max = y;
                if (y < min)
                    min = y;
            }
        } );

        //补偿小王
        float scaleY = Mathf.Abs(max - min) + CardResource.NODE_RECT_SIZE_VECTOR2.y;


        // The scale divides a target height by the card spread plus one node height. With a 500
        // spread and node height h, that is height/(500+h), and pads use their own target.
        if (Tripeaks.Utils.MatchUtil.IsPad())
        {
            desktopScale = CardResource.DESKTOP_CARD_HEIGHT_2 / scaleY;
        }
        else
        {
            desktopScale = CardResource.DESKTOP_CARD_HEIGHT / scaleY;
        }


        // Clamped so the desktop is only ever shrunk, never enlarged.
        if (desktopScale > 1)
            desktopScale = 1;
        Ctrl.localLog("max is " + max + " min is " + min  +" scale is " + desktopScale);

        handScale = CardResource.cardBottomScale;
    }

    protected override IEnumerator cardStartAnim()
	{
		// Spare cards animate concurrently, while the desktop animation is awaited before the flip
		// starts.
		StartCoroutine(spareStartAnim());
		yield return wait05;
		yield return desktopStartAnim();
        yield return wait05;
        StartCoroutine(desktopStartFlipAnim(_desktopSets, false));
    }

	private IEnumerator desktopStartAnim()
	{
		var rowWait = new WaitForSeconds(CardResource.DESKTOP_ROW_ANIM_SPACE_TIME_F);
		int length = _cardSceneData.getStartAnimList().Count;

		yield return new WaitForSeconds(CardResource.DESKTOP_ANIM_START_PLAY_TIME_F);

		float startAnimTime = CardResource.DESKTOP_NODE_START_ANIM_TIME_F;
		// Each card's delay grows by 2% of the base across all rows, giving T*1.02, T*1.04 and so
		// on.
		float startAnimDuration = CardResource.DESKTOP_NODE_START_ANIM_TIME_F * 0.02f;

		Ctrl.localLog("桌面牌组数:" + length);
		for (int j = 0; j < length; ++j)
		{
			var mList = _cardSceneData.getStartAnimList().get(j);
			for(int i = 0; i < mList.length(); i++)
			{
				startAnimTime += startAnimDuration;
				_nodeMap.get(mList.get(i)).playStartAnim(startAnimTime);
			}

			yield return rowWait;
		}
	}

    protected IEnumerator spareStartAnim()
    {
        var wait = new WaitForSeconds(CardResource.SPARE_NODE_ANIM_SPACE_TIME_F);
        int endIndex = _spareList.length() - 1;

        // When the hand folds, only indices 0 to HandCardMaxFoldNum are animated.
        if (IsHandCardFold && endIndex >= HandCardMaxFoldNum)
            endIndex = HandCardMaxFoldNum;

        for (int i = endIndex; i >= 0; --i)
        {
            _nodeMap.get(_spareList.get(i)).playStartAnim(0);
            yield return wait;
        }
        yield return wait;
    }

	private void handStartAnim()
	{
		_nodeMap.get(_handList.get(0)).playStartAnim(0);
	}
}
