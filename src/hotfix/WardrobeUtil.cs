/*
 * Declares WardrobeUtil, an empty class with no members.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
	public class WardrobeUtil
	{
	}
}
