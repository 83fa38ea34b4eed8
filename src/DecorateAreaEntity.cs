/*
 * Builds one hidden floor sprite for each rectangle in a decorate area's config and parents it
 * under the decorate root. showArea switches all of them on or off, and dispose destroys them.
 */
using ShineEngine;
using UnityEngine;

public class DecorateAreaEntity
{
	private SList<GameObject> areas;

    public DecorateAreaEntity(int id)
	{
		int[][] area = GDecorateAreaConfig.getG(id).area;
        areas = new SList<GameObject>(area.Length);
		for (int i = 0; i < area.Length; i++)
		{
			int[] bounds = area[i];
			// Bounds are read as inclusive {row0, col0, row1, col1}. For {2,3,4,7} this gives 3
			// rows and 5 columns, a size of (5,3) grid cells and a centre anchor of (3.5, 5.5).
			float rows = bounds[2] - bounds[0] + 1;
			float cols = bounds[3] - bounds[1] + 1;
			Vector2 size = new Vector2(cols, rows) * GGlobal.decorateGridSize;
			Vector3 posByAnchor = Singleton<DecorateControl>.Instance.getPosByAnchor(bounds[0] + rows / 2f, bounds[1] + cols / 2f);
			// Puts the sprite just above y = 0 at the rectangle's centre.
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
		// The list is emptied but kept, so a later showArea has nothing to toggle and does not
		// return early.
		areas?.clear();
	}
}
