// Stand-in for the Firebase Unity SDK's Firebase.Messaging (FirebaseMessaging and its event args): no push service, so no token or message ever arrives; topics are recorded.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Messaging
{
	/// <summary>A message from the push service.</summary>
	public sealed class FirebaseMessage
	{
		public string From { get; set; } = "";
		public IDictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
	}

	/// <summary>Arguments of <see cref="FirebaseMessaging.TokenReceived"/>.</summary>
	public sealed class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; }
	}

	/// <summary>Arguments of <see cref="FirebaseMessaging.MessageReceived"/>.</summary>
	public sealed class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; }
	}

	/// <summary>
	/// Cloud messaging. There is no push service behind this stand-in: TokenReceived and MessageReceived never fire;
	/// permission requests and topic subscriptions are recorded.
	/// </summary>
	public static class FirebaseMessaging
	{
		private static readonly object sync = new object();
		private static readonly HashSet<string> topics = new HashSet<string>();
		private static int permissionRequests;

		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

		/// <summary>Whether a token is fetched when the SDK starts.</summary>
		public static bool TokenRegistrationOnInitEnabled { get; set; } = true;

		public static Task RequestPermissionAsync()
		{
			lock (sync)
			{
				permissionRequests++;
			}
			return Task.CompletedTask;
		}

		public static Task SubscribeAsync(string topic)
		{
			lock (sync)
			{
				topics.Add(topic);
			}
			return Task.CompletedTask;
		}

		public static Task UnsubscribeAsync(string topic)
		{
			lock (sync)
			{
				topics.Remove(topic);
			}
			return Task.CompletedTask;
		}
	}
}
