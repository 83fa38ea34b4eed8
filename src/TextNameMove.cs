/*
 * Scrolls a child Text back and forth when it is wider than this RectTransform. Start hooks
 * MoveText to the Text's dirty-vertices callback and forces a preferred-width size fitter, so the
 * Text's rect follows its content. Each rebuild or enable kills the old tween, recentres the text,
 * and starts a new looping tween when the text is too wide.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class TextNameMove : MonoBehaviour
{

    private Text _text = null;
    private Tweener _tweener = null;
    private Vector3 _initPos;
    private ContentSizeFitter _sizeFiter = null;
    private void Start()
    {
        _text = transform.GetComponentInChildren<Text>();
        if (_text == null)
        {
            return;
        }
        _text.RegisterDirtyVerticesCallback(new UnityAction(MoveText));
        _initPos = new Vector3();
        _initPos.y = _text.transform.localPosition.y;
        _sizeFiter = _text.GetComponent<ContentSizeFitter>();
        if (_sizeFiter == null)
            _sizeFiter = _text.gameObject.AddComponent<ContentSizeFitter>();

        _sizeFiter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
    }

    private void OnEnable() 
    {
        // OnEnable runs before Start on the first enable, when _text is still null, so nothing
        // moves then.
        MoveText();
    }

    void MoveText()
    {
        if (_tweener != null)
            _tweener.Kill();
        if (_text == null)
        {
            return;
        }
        
        _initPos.x = 0;
        _text.transform.localPosition = _initPos;
        if (GetComponent<RectTransform>().rect.width > _text.rectTransform.rect.width)
            return;

        // Example: text 300 wide in a 200 box gives range 100; it starts at x=50 and moves to -60
        // over 3 seconds, linear and yoyo, forever.
        float rangeWidth = _text.rectTransform.rect.width - GetComponent<RectTransform>().rect.width;
        _initPos.x = rangeWidth * 0.5f;
        _text.transform.localPosition = _initPos;

        _tweener = _text.transform.DOLocalMoveX(rangeWidth * -0.5f - 10f, rangeWidth*0.03f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    void OnDisable()
    {
        if (_tweener != null)
            _tweener.Kill();
    }

    private void OnDestroy()
    {
        if (_text!=null)//防组件ondestroy ontextchange
        _text.UnregisterDirtyVerticesCallback(new UnityAction(MoveText));
        _text = null;
        _tweener = null;
        _sizeFiter = null;
    }
}
