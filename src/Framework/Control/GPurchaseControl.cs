using System.Collections.Generic;
using Assets.GamePlus.control;
using Assets.GamePlus.game.tri;
using Assets.GamePlus.utils;
using GamePlus.bean;
using GamePlus.manager;
using GamePlus.utils;
using ShineEngine;
using UnityEngine.Purchasing;

namespace src.game.control
{
	/// <summary>
	/// 内购控制(游戏层):初始化与商品登记由热更层实现
	/// </summary>
	public abstract class GPurchaseControl
	{
		/// <summary>
		/// 初始化(接上商店回调)
		/// </summary>
		public abstract void init();

		/// <summary>
		/// 登记商品
		/// </summary>
		public abstract void InitPurchase(ref ConfigurationBuilder builder,ref Dictionary<string,PurchaseItem> purchaseItems);
	}
}
