/*
 * Decodes MIWS parameters, which arrive as Base64 of UTF-8 text, into plain strings.
 */
using System;
using System.Text;

namespace TelriVikCom.Code
{
	/// <summary>
	/// MIWSパラメータの変換
	/// </summary>
	public class CodeCtrl
	{
		/// <summary>
		/// MIWSパラメータ（UTF-8文字列のBase64）を復号する。null・不正値はfalse（dstは変更しない）
		/// </summary>
		public static bool DecryNW2Param(string src, ref string dst)
		{
			if (src == null)
			{
				return false;
			}
			try
			{
				// dst is assigned only after decoding succeeds, so a FormatException leaves it
				// unchanged.
				dst = Encoding.UTF8.GetString(Convert.FromBase64String(src));
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
	}
}
