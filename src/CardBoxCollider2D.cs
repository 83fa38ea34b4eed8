/*
 * Gives a card a node-sized collider and, on the first 2D collision, removes it and has the scene
 * eliminate the target card in a coroutine.
 */
using UnityEngine;

public class CardBoxCollider2D: MonoBehaviour {
    private CardBaseNode _target;
    private BoxCollider2D _boxCollider2D;
    
    private void Start() {
        _boxCollider2D = gameObject.GetComponent<BoxCollider2D>();
        if (null == _boxCollider2D) {
            _boxCollider2D = gameObject.AddComponent<BoxCollider2D>();
        }

        _boxCollider2D.size = CardResource.NODE_RECT_SIZE_VECTOR2;
    }

    public void setTarget(CardBaseNode target) {
        _target = target;
    }

    public void OnCollisionEnter2D(Collision2D coll) {
        Destroy(_boxCollider2D);
        if (_boxCollider2D == null) {
            return;
        }

        // Clearing the field makes the null check return on later collisions, so the elimination
        // starts only once.
        _boxCollider2D = null;
        StartCoroutine(HGameC.card.GetCardSceneBase().eliminateByRect(_target));
    }
}
