/*
 * Shows a popup of reward items built on a transform that holds Image_bg, item/template and a bg
 * button that hides the popup. Item rows are cloned from the template and recycled: GetGameObject
 * takes a pooled row or clones a new one, ResetGameObject hides the active rows and returns them
 * to the pool, and Clear destroys both sets. Callers set data with SetData, which recycles the
 * previous rows, then call DrawUI to size the background and fill the rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class RewardTipsComponent
{
    Transform transform;
    Queue<GameObject> unUseObjs = new Queue<GameObject>(4);
    GameObject m_templateObj;
    RectTransform m_bgTran;

    List<GameObject> m_objs = new List<GameObject>(4);
    private DIntData[] m_rewardData;
    Vector2 spriteSize = Vector2.zero;
    Button btnClose;
    Transform m_itemParentTran;

    public RewardTipsComponent(Transform transform)
    {
        this.transform = transform;
        Init();
    }

    private void Init()
    {
        m_bgTran = transform.Find("Image_bg").GetComponent<RectTransform>();
        m_templateObj = transform.Find("item/template").gameObject;
        m_itemParentTran = transform.Find("item");
        btnClose = transform.Find("bg").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            transform.gameObject.SetActive(false);
        });
    }

    public void SetData(DIntData[] rewardData)
    {
        m_rewardData = rewardData;
        ResetGameObject();
    }

    private GameObject GetGameObject()
    {
        GameObject obj = null;
        if (unUseObjs.Count > 0)
        {
            obj = unUseObjs.Dequeue();
        }
        else
        {
            obj = CreateGameObject();
        }
        m_objs.Add(obj);
        return obj;
    }

    private GameObject CreateGameObject()
    {
        GameObject cloneObj = GameObject.Instantiate(m_templateObj);
        cloneObj.transform.SetParent(m_templateObj.transform.parent, false);
        return cloneObj;
    }
    public void DrawUI()
    {
        // The row count is length/3 + 1, so 3 items give 2 rows and 0 items give 1. Width is 480
        // when there are several rows, else 160 per item; height is 160 per row. For example, 2
        // items give 320 by 160 and 4 items give 480 by 320.
        int row = (m_rewardData.Length / 3) + 1;
        float surplusWidth = row > 1 ? 480 : 160f * m_rewardData.Length;
        float matchWidth = row * 160f;
        m_bgTran.sizeDelta = Vector2.right * surplusWidth + Vector2.up * matchWidth;

        for (int i = 0; i < m_rewardData.Length; i++)
        {
            GameObject rewardObj = GetGameObject();
            InitReward(m_rewardData[i], rewardObj);
            rewardObj.SetActive(true);
        }

        this.transform.gameObject.SetActive(true);
    }

    public void SetItemCenterByRightMode()
    {
        // Moves the item parent to the background's left edge; a background at x 100 with width
        // 320 puts it at -60.
        float lx = m_bgTran.localPosition.x - m_bgTran.sizeDelta.x / 2;
        m_itemParentTran.localPosition = Vector3.right * lx;
    }

    private void InitReward(DIntData dIntData, GameObject obj)
    {
        GItemConfig gConfig = GItemConfig.getG(dIntData.key);
        ImageLoader loader = obj.transform.Find("Image_item").GetComponent<ImageLoader>();
        // The first row's image size is cached and used as the bounding box for every icon.
        if (spriteSize == Vector2.zero)
        {
            RectTransform rectTransform = loader.GetComponent<RectTransform>();
            spriteSize = rectTransform.sizeDelta;
        }
        loader.setOverFunc(() =>
        {
            if (loader.sprite == null)
            {
                return;
            }
            float width = loader.sprite.rect.width;
            float height = loader.sprite.rect.height;
            // Scales the sprite evenly to fit the box; a 200 by 100 sprite in a 100 by 100 box
            // becomes 100 by 50.
            float changeValue = Mathf.Min(spriteSize.x / width, spriteSize.y / height);
            loader.GetComponent<RectTransform>().sizeDelta = new Vector2(width * changeValue, height * changeValue);
        });
        loader.load(gConfig.icon);
        obj.transform.Find("Text_num").GetComponent<Text>().text = string.Format("x{0}", dIntData.value);
    }

    public void ResetGameObject()
    {
        // Rows are hidden rather than destroyed, so later DrawUI calls reuse them.
        for (int i = 0; i < m_objs.Count; i++)
        {
            m_objs[i].SetActive(false);
            unUseObjs.Enqueue(m_objs[i]);
        }
        m_objs.Clear();
    }

    public void SetLocalPostion(Vector2 pos)
    {
        transform.localPosition = pos;
    }

    public void Clear()
    {
        // Destroys every row, both active and pooled, while the template itself stays.
        for (int i = 0; i < m_objs.Count; i++)
        {
            GameObject.DestroyImmediate(m_objs[i]);
        }
        m_objs.Clear();

        while (unUseObjs.Count > 0)
        {
            GameObject.DestroyImmediate(unUseObjs.Dequeue());
        }
    }

}
