/*
 * Normal card scene that loads a background prefab asynchronously and puts it first under the
 * parent. While a spare card is being eliminated, it lifts the hand canvas one sorting order above
 * its saved value.
 */
using UnityEngine;

public class MoveSheepCardScene : NormalCardScene
{
    private const string bgPath = "prefabs/ui/nightmareSheep.prefab";

    private Transform _parenTransform;
    private float _ofssetX;

    /// <summary>
    /// beforeStart overwrites this with the hand canvas's actual order, so 107 only holds until
    /// then.
    /// </summary>
    private int _startHandlerOrderShort = 107;
    public MoveSheepCardScene(GMapLevelConfig config, Transform parenTransform) : base(config, parenTransform)
{
        _parenTransform = parenTransform;
        GameObject pigGameObject = null;
        ShineEngine.LoadControl.loadOne(bgPath, () =>
            {
                pigGameObject = Object.Instantiate(ShineEngine.LoadControl.getUnityObjectByType<GameObject>(bgPath), _parenTransform);
                pigGameObject.transform.SetParent(_parenTransform);
                pigGameObject.transform.SetAsFirstSibling();
            });
    }

    protected override void beforeStart()
    {
        // Moves the card root's parent to x 324 and 57 higher, then saves the canvas order before
        // the base setup.
        cardShowRoot.parent.localPosition = new Vector3(324, cardShowRoot.parent.localPosition.y + 57);
        _startHandlerOrderShort = handTrans.GetComponent<Canvas>().sortingOrder;
        base.beforeStart();
    }

    protected override void eliminateSpareCardStart()
    {
        base.eliminateSpareCardStart();
        // The order is set to the saved value plus one rather than incremented, so repeated starts
        // do not stack.
        handTrans.GetComponent<Canvas>().sortingOrder = _startHandlerOrderShort + 1;
    }

    protected override void eliminateSpareCardFinish()
    {
        base.eliminateSpareCardFinish();
        handTrans.GetComponent<Canvas>().sortingOrder = _startHandlerOrderShort;
    }
}
