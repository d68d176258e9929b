/*
 * Reports whether the system sees any available network connection, as
 * NetworkInterface.GetIsNetworkAvailable decides.
 */
using System.Net.NetworkInformation;

namespace TelriVikCom.Network.WinNetworkCtrl
{
	/// <summary>
	/// ネットワーク状態の確認
	/// </summary>
	public class WinNetworkCtrl
	{
		public static bool IsNetworkAvailable()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}
	}
}
