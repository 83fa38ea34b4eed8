/*
 * Normal card scene that loads a video prefab asynchronously, puts it first under the parent and
 * wraps its videoComponent child in a VideoPlayTool. It also runs a registered callback when the
 * spares are gone and no desk card matches.
 */
using UnityEngine;

public class MoveNightmareNormalVideoCardScene : NormalCardScene
{
    private const string path = "prefabs/ui/nightmareNormalVideo.prefab";

    private Transform _parenTransform;
    private GameObject _videoGameObject;
    public VideoPlayTool VideoPlayTool;

    private System.Action _noUsefulCardCallback;

    public MoveNightmareNormalVideoCardScene(GMapLevelConfig config, Transform parenTransform) : base(config, parenTransform)
    {
        _parenTransform = parenTransform;
        // The load finishes later, so VideoPlayTool stays null until InitVideo runs, and it stays
        // null if the object or its videoComponent child is missing.
        ShineEngine.LoadControl.loadOne(path, () =>
            {
                _videoGameObject = Object.Instantiate(ShineEngine.LoadControl.getUnityObjectByType<GameObject>(path), _parenTransform);
                _videoGameObject.transform.SetParent(_parenTransform);
                _videoGameObject.transform.SetAsFirstSibling();
                InitVideo();
            });
    }

    public void SetNoUsefulCardCallback(System.Action noUsefulCardCallback)
    {
        _noUsefulCardCallback = noUsefulCardCallback;
    }

    protected override void beforeStart()
    {
        // Moves the card root's parent to x -324 and 30 higher before the base setup runs.
        cardShowRoot.parent.localPosition = new Vector3(-324, cardShowRoot.parent.localPosition.y + 30);
        base.beforeStart();
    }

    private void InitVideo()
    {
        if (_videoGameObject == null || _videoGameObject.transform == null)
        {
            return;
        }

        var videoCom = _videoGameObject.transform.Find("videoComponent");
        if (videoCom == null)
        {
            return;
        }

        var videoRawImageObject = videoCom.gameObject;
        UIElement_videoComponent ui = new UIElement_videoComponent();
        ui.init(videoRawImageObject);

        VideoPlayTool = new VideoPlayTool(ui);
    }

    protected override void eliminateSpareCardFinish()
    {
        // The check runs before the base finish handling, so the callback sees the state as it was
        // before that handling.
        if (isSpareListEmpty() && !deskHasMatchedCard())
        {
            _noUsefulCardCallback?.Invoke();
        }
        base.eliminateSpareCardFinish();
    }
}
