/*
 * Loads Messages.xml from the assembly's folder once into a singleton and looks up message texts
 * by their id attribute.
 */
using System;
using System.IO;
using System.Xml;

namespace TelriVikCom.Localize
{
	/// <summary>
	/// メッセージテーブル（Messages.xml）
	/// </summary>
	public class PropLocalize
	{
		private static readonly PropLocalize _Message = new PropLocalize();

		private XmlDocument _Table = new XmlDocument();

		private PropLocalize()
		{
			this._Table.Load(Path.Combine(Path.GetDirectoryName(typeof(PropLocalize).Assembly.Location), "Messages.xml"));
		}

		public static PropLocalize propMessage
		{
			get { return _Message; }
		}

		/// <summary>
		/// IDのメッセージ
		/// </summary>
		public String getString(string id)
		{
			// An id with no matching Message element makes SelectSingleNode return null, so
			// reading InnerText throws.
			return this._Table.SelectSingleNode("/Messages/Message[@id='" + id + "']").InnerText;
		}
	}
}
