/*
 * Keeps a sprite's on-screen size when its texture changes. SaveSpriteSize stores texture pixels
 * times scale, and SetSpriteSize divides the stored size back by the new texture's pixels.
 */
using UnityEngine;

namespace ShineEngine
{
	/// <summary>
	/// 多边形碰撞器
	/// </summary>
	public class PolygonColliderReset : MonoBehaviour
	{
		public float width;

		public float heigh;
		public void SaveSpriteSize()
		{
			SpriteRenderer sprite1 = this.GetComponent<SpriteRenderer>();

			if(sprite1.sprite != null)
			{
				int w1 = sprite1.sprite.texture.width;
				int h1 = sprite1.sprite.texture.height;

				width = this.transform.localScale.x * w1;
				heigh = this.transform.localScale.y * h1;
			}
		}

		public  void SetSpriteSize()
		{
			SpriteRenderer sprite1 = this.GetComponent<SpriteRenderer>();

			if(sprite1.sprite != null && width > 0 && heigh > 0)
			{
				int w1 = sprite1.sprite.texture.width;
				int h1 = sprite1.sprite.texture.height;

				// Example: a saved width of 200 and a 100-pixel texture give an x scale of 2; z
				// becomes 0.
				this.transform.localScale = new Vector3(width / w1, heigh/ h1);

			}
		}

		// Start is called before the first frame update
		void Start()
		{

		}

	}
}
