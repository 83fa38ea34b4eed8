using ShineEngine;
using UnityEngine;

public class DecorateAreaEntity
{
	private SList<GameObject> areas;

    /// <summary>
    /// Creates one hidden floor sprite per configured rectangle. showArea(true) reveals them.
    /// </summary>
    public DecorateAreaEntity(int id)
	{
		int[][] area = GDecorateAreaConfig.getG(id).area;
        areas = new SList<GameObject>(area.Length);
		for (int i = 0; i < area.Length; i++)
		{
			int[] array = area[i];
			// Bounds are inclusive, so [2,3,4,3] spans 3 rows by 1 column. Width comes from the
			// column span and height from the row span. The anchor is the rectangle's center.
			float num = array[2] - array[0] + 1;
			float num2 = array[3] - array[1] + 1;
			Vector2 size = new Vector2(num2, num) * GGlobal.decorateGridSize;
			Vector3 posByAnchor = Singleton<DecorateControl>.Instance.getPosByAnchor(array[0] + num / 2f, array[1] + num2 / 2f);
			posByAnchor.y = 0.001f;
			GameObject asset = LoadControl.getAsset(GGlobal.decorateFloor);
			asset.transform.SetParent(Singleton<DecorateControl>.Instance.DecorateRoot);
			asset.transform.name = "area_" + id + "_" + i;
			asset.GetComponent<SpriteRenderer>().size = size;
			asset.transform.localPosition = posByAnchor;
			asset.SetActive(false);
            areas.add(asset);
		}
	}

	public void showArea(bool isShow)
	{
		if (areas == null)
		{
			return;
		}
        areas.forEach(area =>
        {
            area.SetActive(isShow);
        });
	}

	public void dispose()
	{
		if (areas != null)
		{
			for (int i = 0; i < areas.Count; i++)
			{
				if (areas[i] != null)
				{
					UnityEngine.Object.Destroy(areas[i]);
				}
			}
		}
		areas?.clear();
	}
}
