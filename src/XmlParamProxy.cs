using System;
using System.Net;
using System.Xml;

namespace TelriVikCom.XmlParam.MiwsProxy
{
	/// <summary>
	/// MIWS通信のプロキシ設定
	/// </summary>
	public class XmlParamProxy
	{
		/// <summary>
		/// プロキシを使用するか
		/// </summary>
		private bool _Use;

		/// <summary>
		/// プロキシのアドレス
		/// </summary>
		private String _Address;

		/// <summary>
		/// プロキシのポート
		/// </summary>
		private int _Port;

		public XmlParamProxy(XmlNode node)
		{
			this._Use = Convert.ToBoolean(node.Attributes["use"].Value);
			this._Address = node.Attributes["address"].Value;
			this._Port = Convert.ToInt32(node.Attributes["port"].Value);
		}

		/// <summary>
		/// プロキシを使用するか
		/// </summary>
		public bool propUse
		{
			get { return _Use; }
			set { this._Use = value; }
		}

		/// <summary>
		/// プロキシのアドレス
		/// </summary>
		public String propAddress
		{
			get { return _Address; }
			set { this._Address = value; }
		}

		/// <summary>
		/// 設定のアドレスとポートのプロキシ。アドレスがなければnull
		/// </summary>
		public WebProxy GetProxyInfo()
		{
			if (String.IsNullOrEmpty(this._Address))
			{
				return null;
			}
			return new WebProxy(this._Address, this._Port);
		}
	}
}
