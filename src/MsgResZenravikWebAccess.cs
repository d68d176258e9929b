/*
 * Step names, log suffixes and English error texts for the MIWS calls.
 */
namespace TelriVikCom.MiwsExcept
{
	/// <summary>
	/// Web通信のログ・エラーメッセージ
	/// </summary>
	public class MsgResZenravikWebAccess
	{
		/// <summary>
		/// Step names begin with a space, which is kept when they are written.
		/// </summary>
		public const string MSG_ID_STEP_CHECK_KEY = " chkCancelKey";
		public const string MSG_ID_STEP_DOWNLOAD_INFO = " getSoftware";
		public const string MSG_ID_ACCESS_WEB = " getMiws";
		public const string MSG_ID_START_SUFFICIX = "start";
		public const string MSG_ID_END_SUFFICIX = "end";
		public const string MSG_ID_ERR_GET_MIWS_INSTANCE = "The MIWS client could not be created.";
		public const string MSG_ID_ERR_TO_CONVERT_CHAR = "The MIWS answer could not be decoded.";
		/// <summary>
		/// Format string; {0} needs one argument through String.Format.
		/// </summary>
		public const string MSG_ID_ERR_AUTH_NG = "Authentication failed: {0}";
		public const string MSG_ID_ERR_WEBSERVICE = "The MIWS answer is not valid.";
		public const string MSG_ID_OUT_MIWS_ERR = "Proxy use is on, but no proxy address is set.";
	}
}
