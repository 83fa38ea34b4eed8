/*
 * On Start, adds the renderer's sprite texture to AssetPacker and swaps in the packed sprite,
 * keeping the drawn size; OnDestroy releases the entry. Packing happens only when the sprite and
 * its texture have the same name; otherwise it logs, and isSuccess stays false so nothing is
 * freed.
 */
using ShineEngine;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteRendererDynamic : MonoBehaviour
{
    [HideInInspector]
    public string spritePath;

    /// <summary>
    /// Hides the inherited Object.name; Start sets it to the sprite name and OnDestroy frees by it.
    /// </summary>
    public new string name = "";

    public string spriteName = "";

    private SpriteRenderer _spriteRenderer;

    private Vector2 size;

    private bool isSuccess;

    private void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        if (_spriteRenderer == null)
        {
            return;
        }

        if (_spriteRenderer.sprite == null)
        {
            return;
        }

        // Size is saved before the swap and set again after it, so the drawn size stays as it was.
        size = _spriteRenderer.size;
        name = _spriteRenderer.sprite.name;
        spriteName = _spriteRenderer.sprite.name;
        if (_spriteRenderer.sprite.texture.name == spriteName)
        {
            isSuccess = true;
            Singleton<AssetPacker>.Instance.AddTextureToPack(spriteName, _spriteRenderer.sprite.texture, _spriteRenderer.sprite.border);
            Sprite packedSprite = Singleton<AssetPacker>.Instance.GetSprite(spriteName);
            if (packedSprite != null)
            {
                _spriteRenderer.sprite = null;
                _spriteRenderer.sprite = packedSprite;
                _spriteRenderer.size = size;
            }
        }
        else
        {
            Ctrl.localLog("Dynamic 名字不一致 图片=" + _spriteRenderer.sprite.name);
            isSuccess = false;
        }
    }

    private void OnDestroy()
    {
        // Frees only entries that Start actually packed.
        if (_spriteRenderer != null && _spriteRenderer.sprite != null && Singleton<AssetPacker>.Instance != null && isSuccess)
        {
            Singleton<AssetPacker>.Instance.FreeRes(name);
        }
    }
}
