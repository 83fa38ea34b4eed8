using System;
using System.Collections.Generic;
using Firebase.Crashlytics;
using Game.src.game.logUtils;
using GamePlus.bean;
using ShineEngine;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using UnityEngine;

namespace GamePlus.manager
{
	public partial class SdkMnager
	{
		/// <summary>
		/// Rewarded ads. No ad network is attached to this build, so no ad is ever loaded: a request
		/// to show one is recorded and answered "not watched".
		/// </summary>
		public static class AdsSup
		{
			private static readonly List<int> _shown = new List<int>();
			private static readonly List<int> _entrances = new List<int>();
			private static readonly List<KeyValuePair<int, int>> _rewards = new List<KeyValuePair<int, int>>();

			/// <summary>The game's helper for ads.</summary>
			public static GAdsSupUtils Utils;

			/// <summary>Whether the ad support was released.</summary>
			public static bool disposed { get; private set; }

			/// <summary>Whether the game forbade ads (the login screen does).</summary>
			public static bool adsForbidden { get; private set; }

			/// <summary>
			/// Shows an ad of a placement; result is told whether the ad was watched to the end,
			/// then onClose runs. With no ad network, the ad is not watched.
			/// </summary>
			public static void ShowAd(int placement, Action<bool> result, Action onClose = null)
			{
				_shown.Add(placement);
				result?.Invoke(AdLoaded(placement));
				onClose?.Invoke();
			}

			/// <summary>
			/// Whether an ad of the placement is loaded and can be shown. No ad network loads any.
			/// </summary>
			public static bool AdLoaded(int placement)
			{
				return false;
			}

			/// <summary>Records that an ad entrance was shown to the player.</summary>
			public static void LogEntrance(int placement)
			{
				_entrances.Add(placement);
			}

			/// <summary>Records a reward got for an ad and logs it.</summary>
			public static void LogReward(int itemId, int num, GAdsSupUtils.AdRewardType type = default(GAdsSupUtils.AdRewardType))
			{
				_rewards.Add(new KeyValuePair<int, int>(itemId, num));
				GamePlus.Analysis.EventTracker.Instance().Add("item_id", itemId).Add("item_num", num).Add("reward_type", type.ToString()).LogEvent("ad_reward");
			}

			/// <summary>Records whether the game forbids ads; with no ad network none loads either way.</summary>
			public static void SetAdsForbidden(bool forbid)
			{
				adsForbidden = forbid;
			}

			/// <summary>Opens the ad network's test screen; there is none without an ad network.</summary>
			public static void ShowTestAd()
			{
				Ctrl.log("SdkMnager.AdsSup: no ad network, no test screen");
			}

			/// <summary>Releases the ad support.</summary>
			public static void Dispose()
			{
				disposed = true;
				Utils = null;
			}
		}

		/// <summary>
		/// Sign in with Apple. The Apple sign-in is not part of this build, so a sign-in fails.
		/// </summary>
		public static class AppleSup
		{
			/// <summary>The authorization code of the last sign-in ("" when there was none).</summary>
			public static string authorizationCode = "";

			/// <summary>The identity token of the last sign-in ("" when there was none).</summary>
			public static string identityToken = "";

			/// <summary>Starts a sign-in; the result is raised on GamePlus.support.AppleSup.loginResult.</summary>
			public static void StartLogin()
			{
				GamePlus.support.AppleSup.raiseResult(false);
			}

			/// <summary>Revokes the account; callback gets whether it was revoked and the authorization code.</summary>
			public static void RevokeAccount(Action<bool, string> callback)
			{
				bool revoked = !string.IsNullOrEmpty(authorizationCode);
				string code = authorizationCode;
				authorizationCode = "";
				identityToken = "";
				callback?.Invoke(revoked, code);
			}
		}

		/// <summary>
		/// Bugly crash reports, whose user id is the player's id (kept as Crashlytics' user id).
		/// </summary>
		public static class BuglySup
		{
			/// <summary>Sets the player's id as the user of the crash reports.</summary>
			public static void SetPlayerId()
			{
				if (GameC.player != null && GameC.player.role != null)
				{
					Crashlytics.SetUserId(GameC.player.role.playerID.ToString());
				}
			}
		}

		/// <summary>
		/// Dynamic links that opened the game.
		/// </summary>
		public static class DynamicLinks
		{
			/// <summary>The link that opened the game ("" when none did).</summary>
			public static string urlOriginalString = "";

			/// <summary>Takes the link the game was opened with, if any.</summary>
			public static void Init()
			{
				if (string.IsNullOrEmpty(urlOriginalString) && !string.IsNullOrEmpty(Application.absoluteURL))
				{
					urlOriginalString = Application.absoluteURL;
				}
			}

			/// <summary>Whether the game was opened by a link.</summary>
			public static bool HaveLink()
			{
				return !string.IsNullOrEmpty(urlOriginalString);
			}
		}

		/// <summary>
		/// Facebook sign-in. The Facebook SDK of this build has no sign-in, so a sign-in fails.
		/// </summary>
		public static class FacebookSup
		{
			/// <summary>Starts a sign-in; the result is raised on GamePlus.support.FacebookSup.</summary>
			public static void CallFbLogin()
			{
				if (!Facebook.Unity.FB.IsInitialized)
				{
					Facebook.Unity.FB.Init();
				}
				GamePlus.support.FacebookSup.raiseLoginFail("Facebook sign-in is not available");
			}

			/// <summary>Signs out.</summary>
			public static void Logout()
			{
				GamePlus.support.FacebookSup.raiseLogout();
			}

			/// <summary>Revokes the account; callback gets whether the player was signed in (and now is not).</summary>
			public static void RevokeAccount(Action<bool> callback)
			{
				bool wasIn = GamePlus.support.FacebookSup.IsLoggedIn;
				if (wasIn)
				{
					GamePlus.support.FacebookSup.raiseLogout();
				}
				callback?.Invoke(wasIn);
			}
		}

		/// <summary>
		/// Firebase push and crash reports; each call goes to the game's helper.
		/// </summary>
		public static class FirebasePush
		{
			/// <summary>The game's helper.</summary>
			public static GFirebasePushSupUtils Utils;

			/// <summary>Sets up messaging and crash reporting.</summary>
			public static void init()
			{
				Utils?.init();
			}

			/// <summary>Leaves a message in the crash log.</summary>
			public static void LogCrashMesasge(string message)
			{
				if (Utils != null)
				{
					Utils.LogCrashMesasge(message);
				}
				else
				{
					Crashlytics.Log(message);
				}
			}

			/// <summary>Sets a custom key of the crash reports.</summary>
			public static void SetCustomKey(string key, string value)
			{
				if (Utils != null)
				{
					Utils.SetCustomKey(key, value);
				}
				else
				{
					Crashlytics.SetCustomKey(key, value);
				}
			}

			/// <summary>Updates the push topics by the player's total charge.</summary>
			public static void CheckCharge(float totalCharge)
			{
				Utils?.CheckCharge(totalCharge);
			}

			/// <summary>Updates the push topics by the player's level.</summary>
			public static void CheckLv(int lv)
			{
				Utils?.CheckLv(lv);
			}

			/// <summary>Crashes the game on purpose, to test the crash reports.</summary>
			public static void TestCrash()
			{
				Crashlytics.Log("test crash");
				throw new InvalidOperationException("Test crash asked for by the settings screen");
			}
		}

		/// <summary>
		/// Google sign-in. The Google sign-in is not part of this build, so a sign-in fails.
		/// </summary>
		public static class GoogleSignInSup
		{
			/// <summary>Starts a sign-in; the result is raised on GamePlus.support.GoogleSignInSup.loginResult.</summary>
			public static void OnSignIn()
			{
				GamePlus.support.GoogleSignInSup.raiseResult(false);
			}

			/// <summary>Signs out.</summary>
			public static void OnSignOut()
			{
				Ctrl.log("SdkMnager.GoogleSignInSup: signed out");
			}

			/// <summary>Revokes the account; callback gets whether it was revoked (no Google account is signed in).</summary>
			public static void RevokeAccount(Action<bool> callback)
			{
				callback?.Invoke(false);
			}
		}

		/// <summary>
		/// Facebook images.
		/// </summary>
		public static class ImageUtil
		{
			/// <summary>
			/// Loads the profile picture of a Facebook user; callback gets the sprite, or null when it
			/// cannot be had (no Facebook graph in this build).
			/// </summary>
			public static void LoadFbImage(string fbId, Action<Sprite> callback)
			{
				callback?.Invoke(null);
			}
		}

		/// <summary>
		/// Push notifications scheduled on the device.
		/// </summary>
		public static class notifyUtils
		{
			/// <summary>How many times the notifications were cleared.</summary>
			public static int cleanCount { get; private set; }

			/// <summary>Clears the notifications shown and scheduled.</summary>
			public static void CleanNotification()
			{
				cleanCount++;
			}
		}

		/// <summary>
		/// In-app purchases. No store is attached to this build: a purchase answers unpaid.
		/// </summary>
		public static class PurchaseSup
		{
			private static readonly Dictionary<string, string> _productNames = new Dictionary<string, string>();
			private static readonly List<string> _pending = new List<string>();

			/// <summary>Told the result of each purchase.</summary>
			public static Action<ChargeResult> PurResult;

			/// <summary>Told the result of a restore: whether it succeeded, and the ids of the restored purchases.</summary>
			public static Action<bool, SSet<string>> RestoreResult;

			/// <summary>Whether the store answered that it can sell.</summary>
			public static bool isAvailable { get; private set; }

			/// <summary>The display name of a product (its id when none is registered).</summary>
			public static string GetProductName(string productId)
			{
				string name;
				return productId != null && _productNames.TryGetValue(productId, out name) ? name : productId;
			}

			/// <summary>Asks the store whether it can sell; without a store it cannot.</summary>
			public static void CheckSDKState()
			{
				isAvailable = false;
			}

			/// <summary>
			/// Buys a product: the game's charge info is kept (StoreUtil) until the store answers, and
			/// PurResult is told the result. Without a store the purchase fails unpaid.
			/// </summary>
			public static void PurchaseProduct(string productId, ChargeInfo chargeInfo)
			{
				if (chargeInfo != null)
				{
					chargeInfo.time = DateControl.getTimeMillis();
					StoreUtil.SaveChargeInfo(chargeInfo);
				}
				ChargeResult result = new ChargeResult();
				result.ProductId = productId;
				result.Result = false;
				result.FailReason = "PurchasingUnavailable";
				PurResult?.Invoke(result);
			}

			/// <summary>Restores the purchases of the account; without a store there are none, and RestoreResult is told so.</summary>
			public static void RestoreAppPurchase()
			{
				Ctrl.log("SdkMnager.PurchaseSup: no store, nothing to restore");
				RestoreResult?.Invoke(false, new SSet<string>());
			}

			/// <summary>Confirms a pending purchase of a product to the store.</summary>
			public static void ConfirmPending(string productId)
			{
				_pending.Remove(productId);
			}
		}

		/// <summary>
		/// Store ratings.
		/// </summary>
		public static class RateSup
		{
			/// <summary>How many times the rating was asked for.</summary>
			public static int rateCount { get; private set; }

			/// <summary>Asks for a rating in the game; then calls back.</summary>
			public static void Rate(Action callback)
			{
				rateCount++;
				callback?.Invoke();
			}

			/// <summary>Opens the store page of the game to rate it.</summary>
			public static void rateApp()
			{
				rateCount++;
			}
		}

		/// <summary>
		/// The data platform (ThinkingData): events and user properties are kept, nothing leaves the process.
		/// </summary>
		public static class thinkData
		{
			private static readonly List<KeyValuePair<string, Dictionary<string, object>>> _events = new List<KeyValuePair<string, Dictionary<string, object>>>();
			private static readonly Dictionary<string, object> _userProperties = new Dictionary<string, object>();
			private static readonly List<int> _newPlayerSteps = new List<int>();
			private static readonly Dictionary<string, object> _superProperties = new Dictionary<string, object>();

			/// <summary>The account id signed in ("" when signed out).</summary>
			public static string accountId { get; private set; } = "";

			/// <summary>Whether the automatic events are on.</summary>
			public static bool autoTrack { get; private set; }

			/// <summary>Sends an event with its properties; the super properties go with it where the event has no value of its own.</summary>
			public static void LogCustomEvent(string eventName, Dictionary<string, object> properties)
			{
				Dictionary<string, object> sent = properties != null ? new Dictionary<string, object>(properties) : new Dictionary<string, object>();
				foreach (KeyValuePair<string, object> pair in _superProperties)
				{
					if (!sent.ContainsKey(pair.Key))
					{
						sent[pair.Key] = pair.Value;
					}
				}
				_events.Add(new KeyValuePair<string, Dictionary<string, object>>(eventName, sent));
			}

			/// <summary>Signs the account in.</summary>
			public static void Login(string account)
			{
				accountId = account ?? "";
			}

			/// <summary>Signs the account out.</summary>
			public static void Logout()
			{
				accountId = "";
			}

			/// <summary>Turns the automatic events on.</summary>
			public static void EnableAutoTrack()
			{
				autoTrack = true;
			}

			/// <summary>Sets a user property.</summary>
			public static void UserSet(string key, object value)
			{
				_userProperties[key] = value;
			}

			/// <summary>Sets super properties, which go with every later event; a key set again takes the new value.</summary>
			public static void SetSuperProperties(Dictionary<string, object> properties)
			{
				if (properties == null)
				{
					return;
				}
				foreach (KeyValuePair<string, object> pair in properties)
				{
					_superProperties[pair.Key] = pair.Value;
				}
			}

			/// <summary>Sets a user property unless it is set already.</summary>
			public static void UserSetOnce(string key, object value)
			{
				if (!_userProperties.ContainsKey(key))
				{
					_userProperties[key] = value;
				}
			}

			/// <summary>Sends the login event of a platform.</summary>
			public static void LogLoginEvent(string platform)
			{
				LogCustomEvent("login", new Dictionary<string, object> { { "platform", platform } });
			}

			/// <summary>Sends a loading event: its type, the kind of loading and the time it took.</summary>
			public static void LogLoadingEvent(int type, int loadingType, long costTime)
			{
				LogCustomEvent("loading", new Dictionary<string, object> { { "type", type }, { "loading_type", loadingType }, { "cost_time", costTime } });
			}

			/// <summary>Sends a step of a new player.</summary>
			public static void LogNewPlayer(string step)
			{
				LogCustomEvent("new_player", new Dictionary<string, object> { { "step", step } });
			}

			/// <summary>Sends a step of a new player with a value.</summary>
			public static void LogNewPlayer(string step, int value)
			{
				LogCustomEvent("new_player", new Dictionary<string, object> { { "step", step }, { "value", value } });
			}

			/// <summary>Keeps a step a new player reached, to be sent with the new player's events.</summary>
			public static void SaveLogNewPlayerStep(int step)
			{
				_newPlayerSteps.Add(step);
			}
		}

		/// <summary>
		/// Attribution of installs and purchases; each purchase is kept as an event.
		/// </summary>
		public static class valdazoSup
		{
			private static readonly List<string> _purchases = new List<string>();

			/// <summary>Whether the test attribution info was set up.</summary>
			public static bool testInfoInited { get; private set; }

			/// <summary>The campaign the attribution reported for the install ("" until it reports one; nothing reports here).</summary>
			public static string conversionCampaign { get; private set; } = "";

			/// <summary>Sets up the attribution info used by test builds.</summary>
			public static void InitTestAppflyerInfo()
			{
				testInfoInited = true;
			}

			/// <summary>Reports a purchase.</summary>
			public static void LogEventPurchase(int goodId, bool isTester, bool isTrial, string remark)
			{
				_purchases.Add(goodId + "|" + isTester + "|" + isTrial + "|" + remark);
			}
		}
	}
}
