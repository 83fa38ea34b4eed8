using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Facebook app events of the game. Each log goes to FB.LogAppEvent under the SDK's standard event
/// names where one fits; events are only sent once the SDK is initialized (before that the SDK
/// refuses them).
/// </summary>
public class FbEventLog
{
	/// <summary>
	/// Event type of a story dig (the type ids written as numbers in the code run from 0 to 28, so the
	/// named ones here start at 100)
	/// </summary>
	public const int Story_dig=100;

	/// <summary>
	/// Event type of the outfit (character) screen
	/// </summary>
	public const int CHARACTER_OPE=101;

	/// <summary>
	/// Event value of an out-of-time ad click
	/// </summary>
	public const int ogolaudemampionez_Click=102;

	/// <summary>
	/// Event types of screens
	/// </summary>
	public class UI_IDs
	{
		/// <summary>
		/// The holiday activity screen was opened
		/// </summary>
		public const int UI_Activity_Through_Total=110;
	}

	/// <summary>
	/// Event types of other kinds
	/// </summary>
	public class FB_event_OtherTypeNum
	{
		/// <summary>
		/// A phase of the emigrated competition ended
		/// </summary>
		public const int Emigrated_competition_phase_finish=120;
	}

	/// <summary>
	/// Event types of social actions
	/// </summary>
	public class EventName
	{
		/// <summary>
		/// Something was shared
		/// </summary>
		public const int SocialShare=130;
	}

	/// <summary>
	/// The game's event name
	/// </summary>
	private const string GameEventName="fb_game_event";

	/// <summary>
	/// Accumulated charge (dollars) at which the buy-7-dollars event is sent
	/// </summary>
	private const float Aeo7Dollar=7f;

	private static FbEventLog _instance;

	/// <summary>
	/// The instance
	/// </summary>
	public static FbEventLog Instance
	{
		get
		{
			if(_instance==null)
			{
				_instance=new FbEventLog();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Sends one event to Facebook (once the SDK is initialized)
	/// </summary>
	private void send(string eventName,float? valueToSum,Dictionary<string,object> parameters)
	{
		if(!FB.IsInitialized)
			return;

		FB.LogAppEvent(eventName,valueToSum,parameters);
	}

	/// <summary>
	/// A game event of a type with a name and a value
	/// </summary>
	public void Log_fb_event(int type,string name="",string value="")
	{
		Dictionary<string,object> parameters=new Dictionary<string,object>();
		parameters["type"]=type;
		parameters["name"]=name ?? "";
		parameters["value"]=value ?? "";
		send(GameEventName,null,parameters);
	}

	/// <summary>
	/// A tutorial (building task) was finished
	/// </summary>
	public void Log_fb_finish_tutorial(int id)
	{
		Dictionary<string,object> parameters=new Dictionary<string,object>();
		parameters["fb_content_id"]=id.ToString();
		parameters["fb_success"]=1;
		send("fb_mobile_tutorial_completion",null,parameters);
	}

	/// <summary>
	/// Registration counts as finished at the level reached
	/// </summary>
	public void Log_fb_finish_register(int level)
	{
		Dictionary<string,object> parameters=new Dictionary<string,object>();
		parameters["fb_registration_method"]="level";
		parameters["fb_level"]=level.ToString();
		send("fb_mobile_complete_registration",null,parameters);
	}

	/// <summary>
	/// A level was reached
	/// </summary>
	public void Log_fb_finish_lv(int level)
	{
		Dictionary<string,object> parameters=new Dictionary<string,object>();
		parameters["fb_level"]=level.ToString();
		send("fb_mobile_level_achieved",null,parameters);
	}

	/// <summary>
	/// A shop product was viewed
	/// </summary>
	public void log_view_content(int productId)
	{
		Dictionary<string,object> parameters=new Dictionary<string,object>();
		parameters["fb_content_id"]=productId.ToString();
		send("fb_mobile_content_view",null,parameters);
	}

	/// <summary>
	/// After a purchase of price: sends the buy-7-dollars event when this purchase brought the
	/// accumulated charge to 7 dollars or more
	/// </summary>
	public void Log_fb_aeo_buy_7dollar(float accCharge,float price)
	{
		if(accCharge<Aeo7Dollar || accCharge-price>=Aeo7Dollar)
			return;

		Dictionary<string,object> parameters=new Dictionary<string,object>();
		parameters["fb_currency"]="USD";
		send("fb_aeo_buy_7dollar",accCharge,parameters);
	}
}
