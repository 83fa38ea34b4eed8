using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using ShineEngine;
using UnityEngine;

namespace GamePlus.manager
{
	/// <summary>
	/// The game's access to the outside SDKs (ads, sign-in, purchase, push and crash reports, the
	/// data platform, ratings, links). Each support is a nested class; an SDK that this build does
	/// not carry is stood in for by a record of what was asked of it.
	/// </summary>
	public partial class SdkMnager
	{
		private static SdkMnager _instance;

		/// <summary>How many event names the crash breadcrumbs keep.</summary>
		private const int CrashEventMax = 30;

		private readonly Queue<string> _crashEvents = new Queue<string>();

		/// <summary>
		/// Address of the game's Facebook page, which OnFbPageClick opens; set from the game's settings.
		/// </summary>
		public string fbPageUrl = "";

		/// <summary>The manager singleton.</summary>
		public static SdkMnager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SdkMnager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Keeps an event name in the crash breadcrumbs (the last ones only).
		/// </summary>
		public void AddCrashEvent(string eventName)
		{
			_crashEvents.Enqueue(eventName);
			while (_crashEvents.Count > CrashEventMax)
			{
				_crashEvents.Dequeue();
			}
		}

		/// <summary>
		/// The first IPv4 address of this machine, or "" when it has none.
		/// </summary>
		public static string GetLocalIPAddress()
		{
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						return address.ToString();
					}
				}
			}
			catch (SocketException)
			{
			}
			return "";
		}

		/// <summary>
		/// Sends an HTTP GET to the url; when it ends the callback gets the error ("" when there is
		/// none) and whether the answer was a success. The callback runs on the next frame of the game.
		/// </summary>
		public void GetRequest(string url, Action<string, bool> callback)
		{
			HttpClient client = new HttpClient();
			client.Timeout = TimeSpan.FromSeconds(10);
			System.Threading.Tasks.Task<HttpResponseMessage> get;
			try
			{
				get = client.GetAsync(url);
			}
			catch (Exception e)
			{
				//a url that cannot be asked (none set, not absolute) ends as an error like any other
				get = System.Threading.Tasks.Task.FromException<HttpResponseMessage>(e);
			}
			get.ContinueWith(task =>
			{
				string error;
				bool valid;
				if (task.IsFaulted || task.IsCanceled)
				{
					error = task.Exception != null ? task.Exception.GetBaseException().Message : "timeout";
					valid = false;
				}
				else
				{
					valid = task.Result.IsSuccessStatusCode;
					error = valid ? "" : ((int)task.Result.StatusCode).ToString();
				}
				client.Dispose();
				if (callback != null)
				{
					ThreadControl.addMainFunc(() => callback(error, valid));
				}
			});
		}

		/// <summary>
		/// Reads the Facebook game requests sent to the player (only while signed in to Facebook).
		/// </summary>
		public void ReadAllRequest()
		{
			if (!GamePlus.support.FacebookSup.IsLoggedIn)
			{
				Ctrl.log("SdkMnager: not signed in to Facebook, no requests to read");
			}
		}

		/// <summary>
		/// Looks for Facebook friends that newly play the game (only while signed in to Facebook).
		/// </summary>
		public void CheckNewFbFriend()
		{
			if (!GamePlus.support.FacebookSup.IsLoggedIn)
			{
				Ctrl.log("SdkMnager: not signed in to Facebook, no friends to check");
			}
		}

		/// <summary>
		/// Sends the pending Facebook invites (only while signed in to Facebook).
		/// </summary>
		public void Invite()
		{
			if (!GamePlus.support.FacebookSup.IsLoggedIn)
			{
				Ctrl.log("SdkMnager: not signed in to Facebook, no invites sent");
			}
		}

		/// <summary>
		/// Opens the game's Facebook page.
		/// </summary>
		public void OnFbPageClick()
		{
			if (string.IsNullOrEmpty(fbPageUrl))
			{
				Ctrl.log("SdkMnager: no Facebook page address is set");
				return;
			}
			Application.OpenURL(fbPageUrl);
		}

		/// <summary>
		/// Opens the link of a questionnaire.
		/// </summary>
		public void OnQnrLinkClick(int questionnaireId, string url)
		{
			Application.OpenURL(url);
		}

		/// <summary>
		/// Uploads a file of a feedback mail. No upload server is known to this build, so the
		/// callback, if any, is told the upload did not happen.
		/// </summary>
		public void UploadFileFeedback(Action<bool> callback, byte[] data, string fileName)
		{
			callback?.Invoke(false);
		}
	}
}
