/*
 * Grows a tiled SpriteRenderer from startTile to endTile over costTime seconds while keeping its
 * lower-left corner fixed. Init records that corner once. Play resets the sprite to startTile,
 * each Tick lerps the size, and NormalState jumps straight to endTile. Without a SpriteRenderer,
 * each of these steps returns early.
 */
using UnityEngine;

public class BuildItemExhibitionTileNode : BuildItemExhibitionBaseNode
{
    public Vector2 startTile = Vector2.one;//开始尺寸
    public Vector2 endTile = Vector2.one;//结束尺寸
    public float costTime = 1;//耗时
    float speed = 1;//运行速率
    SpriteRenderer spriteRenderer;
    Vector3 startPosition = Vector3.zero;//开始的位置
    bool m_isInit = false;
    private void Awake()
    {
        Init();
    }
    private void Init()
    {
        if (!m_isInit)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            if (spriteRenderer == null) {
                return;
            }
            // Half the scaled sprite size; e.g. size (2,4) at scale 1 centred at (0,0) gives a
            // corner of (-1,-2).
            Vector2 factor = spriteRenderer.size * (Vector2)transform.localScale / 2;
            startPosition = transform.localPosition - transform.right * factor.x - transform.up * factor.y;
            speed = 1 / costTime;
            m_isInit = true;
        }
    }
    float timesection = 0;
    public override void Play()
    {
        base.Play();
        timesection = 0;
        if (spriteRenderer == null)
        {
            return;
        }
        SetSize(startTile);
    }
    public override void Tick(float time)
    {
        base.Tick(time);
        if (spriteRenderer == null)
        {
            return;
        }
        // speed is 1/costTime, so costTime 2 makes timesection reach 1 after two seconds; past 1
        // the size stays where the last frame put it.
        timesection += Time.deltaTime * speed;
        if (timesection <= 1)
        {
            Vector2 curSize = Vector2.Lerp(startTile, endTile, timesection);
            SetSize(curSize);
        }
    }
    /// <summary>
    /// 根据修改的尺寸来修正坐标
    /// </summary>
    /// <param name="size"></param>
    void SetSize(Vector2 size)
    {
        // The centre is the fixed corner plus half the new scaled size, so the sprite grows up and
        // right only.
        transform.localPosition = startPosition + transform.right * size.x * transform.localScale.x / 2 + transform.up * size.y * transform.localScale.y / 2;
        spriteRenderer.size = size;
    }
    public override void NormalState()
    {
        base.NormalState();
        // m_isInit makes Init run at most once, so calling it here covers NormalState arriving
        // before Awake.
        Init();
        if (spriteRenderer == null)
        {
            return;
        }
        SetSize(endTile);
    }
}
