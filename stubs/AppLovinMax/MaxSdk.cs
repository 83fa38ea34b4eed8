// Stand-in for the AppLovin MAX Unity plugin (MaxSdkBase, MaxSdkAndroid, MaxCmpService, MaxCmpError): privacy settings are kept and read back, the user id is recorded, nothing is sent and no consent form exists.
using System;
using System.Collections.Generic;

/// <summary>Shared part of the MAX SDK: the SDK configuration and the consent management (CMP) service.</summary>
public class MaxSdkBase
{
	/// <summary>Where the consent flow places the user.</summary>
	public enum ConsentFlowUserGeography
	{
		Unknown = 0,
		Gdpr = 1,
		Other = 2
	}

	/// <summary>What the SDK reports about itself; the geography stays Unknown until someone sets it, as before the SDK has initialized.</summary>
	public class SdkConfiguration
	{
		public ConsentFlowUserGeography ConsentFlowUserGeography;
	}

	/// <summary>The consent management service.</summary>
	public static MaxCmpService CmpService
	{
		get { return MaxCmpService.Instance; }
	}
}

/// <summary>The MAX SDK calls on Android: do-not-sell flag, user id and configuration, kept in the process.</summary>
public class MaxSdkAndroid : MaxSdkBase
{
	private static readonly SdkConfiguration configuration = new SdkConfiguration();
	private static bool doNotSell;
	private static readonly List<string> userIds = new List<string>();

	/// <summary>The configuration this SDK reports (one object; its fields may be set).</summary>
	public static SdkConfiguration GetSdkConfiguration()
	{
		return configuration;
	}

	/// <summary>Sets whether the user opted out of the sale of personal information.</summary>
	public static void SetDoNotSell(bool doNotSell)
	{
		MaxSdkAndroid.doNotSell = doNotSell;
	}

	/// <summary>The do-not-sell flag last set (false until set).</summary>
	public static bool IsDoNotSell()
	{
		return doNotSell;
	}

	/// <summary>Sets the id the SDK reports for this user; each id set is recorded in <see cref="UserIds"/>.</summary>
	public static void SetUserId(string userId)
	{
		userIds.Add(userId);
	}
}

/// <summary>The consent management platform service. This host has no consent form, so every request completes with FormUnavailable.</summary>
public class MaxCmpService
{
	public static readonly MaxCmpService Instance = new MaxCmpService();

	private MaxCmpService()
	{
	}

	/// <summary>Shows the consent form to a user who has seen it before; calls onCompletedAction with the error, as the SDK does when no form can be shown.</summary>
	public void ShowCmpForExistingUser(Action<MaxCmpError> onCompletedAction)
	{
		MaxCmpError error = new MaxCmpError(MaxCmpError.ErrorCode.FormUnavailable, "No consent form is available in this host.");
		if (onCompletedAction != null)
		{
			onCompletedAction(error);
		}
	}
}

/// <summary>An error of the consent flow.</summary>
public class MaxCmpError
{
	public enum ErrorCode
	{
		Unspecified = -1,
		IntegrationError = 1,
		FormUnavailable = 2,
		FormNotRequired = 3
	}

	public MaxCmpError(ErrorCode code, string message)
	{
		Code = code;
		Message = message;
	}

	public ErrorCode Code { get; private set; }

	public string Message { get; private set; }
}
