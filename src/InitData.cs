/*
 * Reads Settings.xml once, when the singleton is first used, and exposes the equipment UID, the
 * MIWS address and the proxy settings taken from it.
 */
using System;
using System.IO;
using System.Xml;
using TelriVikCom.XmlParam.MiwsProxy;

namespace TelriVikCom.Initialize
{
	/// <summary>
	/// 設定ファイル（Settings.xml）の内容（シングルトン）
	/// </summary>
	public class InitData
	{
		private static readonly InitData _Instance = new InitData();

		/// <summary>
		/// デバイスUID
		/// </summary>
		private String _RefEquipUID;

		/// <summary>
		/// MIWSのアドレス
		/// </summary>
		private String _MiwsUrl;

		/// <summary>
		/// プロキシ設定
		/// </summary>
		private XmlParamProxy _ParamProxy;

		private InitData()
		{
			XmlDocument doc = new XmlDocument();
			// The file is looked up beside the assembly, not in the working directory; a load
			// failure in this static initialisation surfaces as TypeInitializationException.
			doc.Load(Path.Combine(Path.GetDirectoryName(typeof(InitData).Assembly.Location), "Settings.xml"));
			// A missing node makes SelectSingleNode return null, so InnerText throws.
			this._RefEquipUID = doc.SelectSingleNode("/Settings/EquipUID").InnerText;
			this._MiwsUrl = doc.SelectSingleNode("/Settings/MiwsUrl").InnerText;
			// One proxy object is shared; changes made through ParamProxyInstance affect every
			// later user.
			this._ParamProxy = new XmlParamProxy(doc.SelectSingleNode("/Settings/Proxy"));
		}

		public static InitData Instance
		{
			get { return _Instance; }
		}

		/// <summary>
		/// デバイスUID（ハイフンなし）
		/// </summary>
		public String RefEquipUIDWithoutHyphen
		{
			// For example, a UID of 12-AB-34 gives 12AB34.
			get { return this._RefEquipUID.Replace("-", ""); }
		}

		/// <summary>
		/// プロキシ設定
		/// </summary>
		public XmlParamProxy ParamProxyInstance
		{
			get { return this._ParamProxy; }
		}

		/// <summary>
		/// MIWSのアドレス
		/// </summary>
		public String propMiwsUrl
		{
			get { return this._MiwsUrl; }
		}
	}
}
