/*
 * Wraps a GameObject that has one button and four item slots found by fixed child paths. SetData
 * fills one slot per entry and hides the unused slots. Clicking the button runs the optional
 * callback, clears it, then hides the object, so the callback fires at most once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine
{
	public class AwesomeComponent
	{
        GameObject gameobject;

        UnityEngine.UI.Button btn;
        Action clickCallBack;
        /// <summary>
        /// Fixed at four slots: Init binds item0 to item3, and SetData shows or hides each slot.
        /// </summary>
        GameObject[] itemObjs = new GameObject[4];
        public AwesomeComponent(GameObject obj)
        {
            gameobject = obj;
            Init();
        }

        public AwesomeComponent(GameObject obj,Action callBack)
        {
            gameobject = obj;
            clickCallBack = callBack;
            Init();
        }

        void Init()
        {
            Transform trans = gameobject.transform;
            // Transform.Find returns null for a missing path, so the GetComponent call on it
            // throws during construction.
            btn = gameobject.transform.Find("animator/Button_receive").GetComponent<UnityEngine.UI.Button>();
            for (int i = 0; i < 4; i++)
            {
                itemObjs[i] = trans.Find("animator/item/item" + i).gameObject;
            }

            btn.onClick.AddListener(() =>
            {
                clickCallBack?.Invoke();
                SetActive(false);
                // After the first click only the hide step has any effect, because the callback is
                // now null.
                clickCallBack = null;
            });
        }

        public void SetActive(bool active)
        {
            gameobject.SetActive(active);
        }
        //绑定道具数据
        public void SetData(DIntData[] dInts)
        {
            for (int i = 0; i < itemObjs.Length; i++)
            {
                // Example: with two entries, slots 0 and 1 are filled and shown and slots 2 and 3
                // are hidden; entries past the fourth are ignored.
                if (dInts.Length > i)
                {
                    SetItemData(dInts[i].key, dInts[i].value, itemObjs[i].transform);
                    itemObjs[i].SetActive(true);
                }
                else
                {
                    itemObjs[i].SetActive(false);
                }
            }
        }

        private void SetItemData(int itemId, int count, Transform itemTrans)
        {
            ImageLoader img = itemTrans.Find("prop/Image_item").GetComponent<ImageLoader>();
            Text tex = itemTrans.Find("prop/Text").GetComponent<Text>();
            img.load(GItemConfig.getG(itemId).icon);
            tex.text = string.Format("x{0}", count);
        }


    }
}
