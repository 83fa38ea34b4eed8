/*
 * Base for mini-game UIs that listens for keyboard input only while the UI is entered; pressing V
 * calls GMGameVictory, an empty hook subclasses may override.
 */
using UnityEngine;

namespace hotfix
{
	public class HMiniGameUIBase : HGameUIBase{
		protected override void init(){
			base.init();
		}
		
		/**进入完毕*/
		protected override void onEnter(){
			base.onEnter();
			_keyDownIndex = GameC.keyboard.addListener(KeyboardMessageType.KeyDown, this.onKeyDown);
		}
		
		/** 退出*/
		protected override void onExit(){
			GameC.keyboard.removeListener(_keyDownIndex);
			_keyDownIndex = -1;
			base.onExit();
		}

		private int _keyDownIndex = -1;
		private int _keyUpIndex = -1;
		
		private void onKeyDown(KeyCode code)
		{
			if (code == KeyCode.V)
			{
				this.GMGameVictory();
			}
		}

		protected virtual void GMGameVictory()
		{

		}
	}
}
