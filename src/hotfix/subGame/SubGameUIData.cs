/*
 * Plain data passed to sub-game screens: one identifies a game and level, the other carries a
 * defeat screen's level and its skip, end and continue callbacks.
 */
using ShineEngine;
using System;

namespace Hotfix.subGame
{
	public class SubGameUIData
	{
		public int Id;
		public SubGameType GameType;
		public int Level;
	}

	public class SubGameDefeatUIData
	{
		public int FunctionId;
		public int Level;
		public Action SkipLevelHandler;
		public Action EndLevelHandler;
		public Action ContinueHandler;
	}
}
