/*
 * Shared decorate values: a grid step, a 30-degree angle, two diagonal directions in the XZ plane
 * and a height/depth pair. Only angle0, right and down are readonly.
 */
using UnityEngine;

public class DecorateConst
{
	public static float deltaGrid = 1f;

	public static readonly float angle0 = 30f;

	public static readonly Vector3 right = new Vector3(1f, 0f, 1f);

	public static readonly Vector3 down = new Vector3(1f, 0f, -1f);

	public static float tallPosY = 5f;

	public static float tallPosZ = -8.66f;
}
