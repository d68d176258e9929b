/*
 * An exception that carries a step name and a message and writes them out itself. Each output
 * method appends a line to TelriVik.log beside the assembly and may also show a Windows Forms
 * message box. The mode set through SetParameter decides whether NtOutwithMode adds a warning
 * dialog, while NtErrOutWithDialog always shows an error dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TelriVikCom.MiwsExcept
{
	/// <summary>
	/// MIWS通信の例外（ログ出力・ダイアログ表示）
	/// </summary>
	public class MiwsException : Exception
	{
		/// <summary>
		/// 出力モード：エラーログ
		/// </summary>
		public const int OUT_MODE_ERROUT = 0;

		/// <summary>
		/// 出力モード：エラーログと警告ダイアログ
		/// </summary>
		public const int OUT_MODE_WARNDIALG = 1;

		/// <summary>
		/// 処理ステップ名
		/// </summary>
		private String _Step;

		/// <summary>
		/// 出力モード
		/// </summary>
		private int _Mode = OUT_MODE_ERROUT;

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private String _ErrMsg;

		/// <summary>
		/// The message is kept in its own field, not passed to the base Exception, so Message does
		/// not return it.
		/// </summary>
		public MiwsException(string step)
		{
			this._Step = step;
		}

		public void SetParameter(int mode, string msg)
		{
			this._Mode = mode;
			this._ErrMsg = msg;
		}

		/// <summary>
		/// The mode stays as it was, OUT_MODE_ERROUT unless set earlier.
		/// </summary>
		public void SetParameter(string msg)
		{
			this._ErrMsg = msg;
		}

		/// <summary>
		/// アセンブリと同じフォルダのログファイルに1行追記する
		/// </summary>
		public void NtLogOut(int level, string msg)
		{
			string path = Path.Combine(Path.GetDirectoryName(typeof(MiwsException).Assembly.Location), "TelriVik.log");
			// Each line holds local time, level, step and message, separated by tabs.
			File.AppendAllText(path, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + level + "\t" + this._Step + "\t" + msg + Environment.NewLine);
		}

		/// <summary>
		/// 出力モードに従ってエラーを出力する
		/// </summary>
		public void NtOutwithMode()
		{
			// Both output methods log at level 0.
			this.NtLogOut(0, this._ErrMsg);
			if (this._Mode == OUT_MODE_WARNDIALG)
			{
				MessageBox.Show(this._ErrMsg, this._Step, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// エラーログとエラーダイアログを出力する
		/// </summary>
		public void NtErrOutWithDialog()
		{
			this.NtLogOut(0, this._ErrMsg);
			MessageBox.Show(this._ErrMsg, this._Step, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
