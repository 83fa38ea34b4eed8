// Stand-in for Unity IAP's copy of MiniJSON (UnityEngine.Purchasing.MiniJSON.Json); it is the same MiniJSON as the Facebook SDK's, so it uses that stand-in.
namespace UnityEngine.Purchasing.MiniJSON
{
	/// <summary>MiniJSON's writer: dictionaries become objects, lists arrays.</summary>
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return Facebook.MiniJSON.Json.Serialize(obj);
		}
	}
}
