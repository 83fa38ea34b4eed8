/*
 * Holds GameInfo records as a Unity ScriptableObject; Clone builds a new instance whose entries
 * are GameInfo.Clone copies sharing their result lists.
 */
using UnityEngine;

namespace TriPeaks.Card
{
	public class GameInfoCollection : ScriptableObject
	{
		public GameInfo[] gameInfos;

		public GameInfoCollection Clone()
		{
			GameInfoCollection collection = ScriptableObject.CreateInstance<GameInfoCollection>();
			int length = gameInfos.Length;
			collection.gameInfos = new GameInfo[length];
			for (int i = 0; i < length; i++)
			{
				collection.gameInfos[i] = gameInfos[i].Clone();
			}
			return collection;
		}
	}
}
