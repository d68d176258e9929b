using System;
using System.Collections.Generic;

namespace TelriVik.Program
{
	/// <summary>
	/// ダウンロード情報（シングルトン）
	/// </summary>
	public class ActionInfoProgram
	{
		public const int DW_DATA_STATUS_ERROR = 0;
		public const int DW_DATA_STATUS_NOAUTH = 1;
		public const int DW_DATA_STATUS_MAINTENANCE = 2;
		public const int DW_DATA_STATUS_EXIST = 3;
		public const int DW_DATA_STATUS_NONE = 4;

		private static readonly ActionInfoProgram _Instance = new ActionInfoProgram();

		/// <summary>
		/// ダウンロード情報のステータス
		/// </summary>
		private int _DownloadInforStatus;

		/// <summary>
		/// ダウンロード情報：ソフトウェア, URL, DL種別, RIP version, 依存, バージョン
		/// </summary>
		private List<String[]> _DownloadInfo = new List<String[]>();

		public static ActionInfoProgram Instance
		{
			get { return _Instance; }
		}

		public int DownloadInforStatus
		{
			get { return _DownloadInforStatus; }
			set { this._DownloadInforStatus = value; }
		}

		/// <summary>
		/// ダウンロード情報：ソフトウェア, URL, DL種別, RIP version, 依存, バージョン
		/// </summary>
		public List<String[]> propDownloadInfo
		{
			get { return _DownloadInfo; }
		}

		/// <summary>
		/// ダウンロード情報を空にしてステータスを設定する
		/// </summary>
		public void InitDownloadInfo(int status)
		{
			this._DownloadInfo.Clear();
			this._DownloadInforStatus = status;
		}

		/// <summary>
		/// ダウンロード情報を1件追加する
		/// </summary>
		public void SetDownloadInfo(string software, string url, string dlType, string ripVersion, string depend, string version)
		{
			this._DownloadInfo.Add(new String[] { software, url, dlType, ripVersion, depend, version });
		}
	}
}
