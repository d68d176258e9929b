namespace TelriVikCom.Localize
{
	/// <summary>
	/// Web通信の文字列リソース
	/// </summary>
	public class WebClientStrRes
	{
		/// <summary>
		/// メッセージID：ネットワークなし
		/// </summary>
		public const string STR_ID_NW_NO_NETWORK_ERR = "NW_NO_NETWORK_ERR";

		/// <summary>
		/// メンテナンス中にMIWSが返すエラーID
		/// </summary>
		public const string STR_MAINTENANCE_URL = "MAINTENANCE";
	}
}
