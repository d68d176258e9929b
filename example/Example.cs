/*
 * Runs one MIWS job chosen by the command-line arguments through WebMethodInstance, then prints
 * the boolean result, the name of the status left in the ActionInfoProgram singleton and each
 * stored download row, tab-separated.
 */
using System;
using System.Linq;
using TelriVik.Program;

namespace TelriVik
{
	/// <summary>
	/// 呼び出し例：引数のジョブを実行して結果を表示する
	/// Example.exe chkkey KEY PCID LOCALE / Example.exe software PRODUCTNO RIPVERSION LOCALE
	/// </summary>
	public class Example
	{
		public static void Main(string[] args)
		{
			WebMethodInstance web = new WebMethodInstance();
			bool res;
			web.propLocaleID = args[3];
			// Any first argument other than chkkey runs getSoftware.
			if (args[0] == "chkkey")
			{
				web.propSerialKey = args[1];
				web.propPcID = args[2];
				res = web.chkCancelKey();
			}
			else
			{
				web.propProductNo = args[1];
				web.propRipVersion = args[2];
				res = web.getSoftware();
			}
			int status = ActionInfoProgram.Instance.DownloadInforStatus;
			Console.WriteLine("result: " + res);
			// Reflection maps the status number back to the name of the ActionInfoProgram const
			// with that value; First throws if none matches.
			Console.WriteLine("status: " + typeof(ActionInfoProgram).GetFields().First(f => f.IsLiteral && (int)f.GetValue(null) == status).Name);
			foreach (String[] info in ActionInfoProgram.Instance.propDownloadInfo)
			{
				Console.WriteLine(String.Join("\t", info));
			}
		}
	}
}
