/*
 * Runs two requests through the miws client, a cancel-key check and a software-list fetch, and
 * turns their encoded replies into status on the shared ActionInfoProgram singleton. Each public
 * method gets a client from getMiws (with proxy settings applied), checks that a network is
 * available, calls the service, and decodes each returned value with CodeCtrl.DecryNW2Param. Every
 * failure is packed into a MiwsException, reported inside the method, and seen by the caller only
 * as a false return. Callers set the input properties before calling.
 */
using System;
using System.Windows.Forms;
using TelriVikCom.MiwsExcept;
using TelriVikCom.Network.WinNetworkCtrl;
using TelriVikCom.Initialize;
using TelriVikCom.Localize;
using TelriVikCom.XmlParam.MiwsProxy;
using TelriVikCom.Code;

namespace TelriVik.Program
{
	/// <summary>
	/// WebMethodを実行するクラスのインスタンスを返す
	/// </summary>
	public class WebMethodInstance
	{
		/// <summary>
		/// デバイス固有情報
		/// </summary>
		private String _DeviceUUID;

		/// <summary>
		/// 登録キー
		/// </summary>
		private String _SerialKey;

		/// <summary>
		/// PCID（インストーラメイン画面よりパラメータ取得）
		/// </summary>
		private String _PcID;

		/// <summary>
		/// 言語ID
		/// </summary>
		private String _LocaleID;

		/// <summary>
		/// 製品番号
		/// </summary>
		private String _ProductNo;

		/// <summary>
		/// RIP version
		/// </summary>
		private String _RipVersion;

		/// <summary>
		/// DLの必要判定フラグ
		/// </summary>
		private String _AuthFlg;

		/// <summary>
		/// エラーID
		/// </summary>
		private String _ErrorID;

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private String _ErrorMessage;
 
		/// <summary>
		/// The device UID is read once here. All three methods put it at the front of their
		/// MiwsException identifiers, so it must be set before any call.
		/// </summary>
		public WebMethodInstance()
		{
			// デバイスUIDを取得する
			this._DeviceUUID = InitData.Instance.RefEquipUIDWithoutHyphen;

		}

		/// <summary>
		/// キャンセルキー認証通信
		/// </summary>
		/// <returns>true:認証確認でOK</returns>
		public bool chkCancelKey()
		{
			// Stays false unless every check passes. Each failure throws, and the catch blocks
			// below report it.
			bool retChkKey = false;
			string strErrMsg;
			string retZenravikWebURL = null;
			// One exception object is built up front, filled by SetParameter with a mode and
			// message, then thrown. Its identifier joins the device UID and the step ID.
			MiwsException mwsExcpt = new MiwsException(this._DeviceUUID + MsgResZenravikWebAccess.MSG_ID_STEP_CHECK_KEY);

			try
			{
				mwsExcpt.NtLogOut(1, MsgResZenravikWebAccess.MSG_ID_START_SUFFICIX);			// ログ出力

				// 開始ステータスの設定
				ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);

				// DL必要判定フラグの初期化
				this.propAuthFlg = null;

				TelriVik.Program.miws.miws miws;

				// MIWS情報の取得
				miws = this.getMiws();

				// getMiws has already reported its own error before returning null, so this adds a
				// second report for this step.
				if (miws == null)
				{
					strErrMsg = String.Format(MsgResZenravikWebAccess.MSG_ID_ERR_GET_MIWS_INSTANCE);
					mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, strErrMsg);
					throw mwsExcpt;
				}

				// A missing network uses warning-dialog mode with a localized message, instead of
				// plain error output.
				if (!WinNetworkCtrl.IsNetworkAvailable())
				{
					mwsExcpt.SetParameter(MiwsException.OUT_MODE_WARNDIALG, 
						PropLocalize.propMessage.getString(WebClientStrRes.STR_ID_NW_NO_NETWORK_ERR));
					throw mwsExcpt;
				}

				// キャンセルキー認証
				string wk = null;

				// The auth flag comes back still encoded and is stored that way. The error ID and
				// message are written straight into the fields, so propErrorID and
				// propErrorMessage show this call's result. A null error ID chooses the success
				// branch.
				this.propAuthFlg = miws.chkCancelKey(this._SerialKey, this._PcID, this._LocaleID, out this._ErrorID, out this._ErrorMessage);

				if (this._ErrorID == null)
				{
					// 戻り値[0] 認証ＯＫで、ダウンロード認証ＮＧの場合
					if (!CodeCtrl.DecryNW2Param(this.propAuthFlg, ref wk))
					{
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, MsgResZenravikWebAccess.MSG_ID_ERR_TO_CONVERT_CHAR);
						throw mwsExcpt;
					}

					// Only a decoded value of exactly 1 passes. For example, a decoded "0" sets
					// status NOAUTH and fails. A non-numeric value makes Convert.ToInt32 throw,
					// which the general catch reports in a dialog.
					if (Convert.ToInt32(wk) != 1)
					{
						ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_NOAUTH;
						// retZenravikWebURL is still null on this path, so the formatted message
						// gets an empty placeholder.
						strErrMsg = String.Format(MsgResZenravikWebAccess.MSG_ID_ERR_AUTH_NG, retZenravikWebURL);
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, strErrMsg);
						throw mwsExcpt;
					}
				}
				else
				{
					// 戻り値[1] 認証ＮＧの場合(メンテ中等）

					if (!CodeCtrl.DecryNW2Param(this._ErrorID, ref retZenravikWebURL))
					{
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, MsgResZenravikWebAccess.MSG_ID_ERR_TO_CONVERT_CHAR);
						throw mwsExcpt;
					}
					// The decoded error ID is compared with the maintenance URL. A match records
					// maintenance status. Anything else is put into the auth-NG message. Both
					// branches throw below.
					if (String.Compare(retZenravikWebURL, WebClientStrRes.STR_MAINTENANCE_URL) == 0)
					{
						ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_MAINTENANCE;
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, WebClientStrRes.STR_MAINTENANCE_URL);
					}
					else
					{
						strErrMsg = String.Format(
							MsgResZenravikWebAccess.MSG_ID_ERR_AUTH_NG,
							retZenravikWebURL);
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, strErrMsg);
					}

					throw mwsExcpt;

				}

				// Reached only when there is no error ID and the flag decoded to 1.
				retChkKey = true;
			}
			catch (MiwsException e)
			{
				// Output follows the mode that was set by SetParameter before the throw.
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				// Unexpected exceptions reuse the same object, so the step identifier still
				// appears in the error dialog.
				mwsExcpt.SetParameter(e.Message);
				mwsExcpt.NtErrOutWithDialog();
			}
			finally
			{
				// Runs on every path, matching the start log entry.
				mwsExcpt.NtLogOut(1, MsgResZenravikWebAccess.MSG_ID_END_SUFFICIX);			// ログ出力
			}
			return retChkKey;

		}


		/// <summary>
		/// 対象ﾌｨﾙﾀ情報取得通信
		/// </summary>
		/// <returns>true:対象ﾌｨﾙﾀ取得正常終了</returns>
		public bool getSoftware()
		{
			bool res = false;
			// The service returns six parallel arrays. Entry ii of each one describes one software
			// item.
			String[] strRes, strURL, strDLType, strRipVarsion, strDepend, strVersion;
			String strErr = null;
			String strWork = null;
			String strURL1 = null;
			String strDLType1 = null;
			String strRipVarsion1 = null;
			String strDepend1 = null;
			String strVersion1 = null;
			MiwsException mwsExcpt = new MiwsException(this._DeviceUUID + MsgResZenravikWebAccess.MSG_ID_STEP_DOWNLOAD_INFO);

			try
			{
				// ログ出力
				mwsExcpt.NtLogOut(1, MsgResZenravikWebAccess.MSG_ID_START_SUFFICIX);

				// 開始ステータスの設定
				ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);

				TelriVik.Program.miws.miws miws;

				// MIWS情報の取得
				miws = this.getMiws();

				if (miws == null)
				{
					strErr = String.Format(MsgResZenravikWebAccess.MSG_ID_ERR_GET_MIWS_INSTANCE);
					mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, strErr);
					throw mwsExcpt;
				}

				if (!WinNetworkCtrl.IsNetworkAvailable())
				{
					mwsExcpt.SetParameter(MiwsException.OUT_MODE_WARNDIALG,
						PropLocalize.propMessage.getString(WebClientStrRes.STR_ID_NW_NO_NETWORK_ERR));
					throw mwsExcpt;
				}

				// 対象ﾌｨﾙﾀ情報取得ﾒｿｯﾄﾞを呼び出し
				strRes = miws.getSoftware(
											this._ProductNo,
											this._RipVersion,
											this._LocaleID,
											out strURL,
											out strDLType,
											out strRipVarsion,
											out strDepend,
											out strVersion,
											out this._ErrorID,
											out this._ErrorMessage);

				// Same maintenance and auth-NG handling as in chkCancelKey, but the decoded error
				// goes into strWork.
				if (this._ErrorID != null)
				{
					if (!CodeCtrl.DecryNW2Param(this._ErrorID, ref strWork))
					{
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, MsgResZenravikWebAccess.MSG_ID_ERR_TO_CONVERT_CHAR);
						throw mwsExcpt;
					}

					if (String.Compare(strWork, WebClientStrRes.STR_MAINTENANCE_URL) == 0)
					{
						ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_MAINTENANCE;
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, WebClientStrRes.STR_MAINTENANCE_URL);
					}
					else
					{
						strErr = String.Format(
							MsgResZenravikWebAccess.MSG_ID_ERR_AUTH_NG,
							strWork);
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, strErr);
					}

					throw mwsExcpt;
				}
				else
				{
					// An empty result is still success, with status NONE.
					if (strRes.Length > 0)
					{
						bool retErr = false;

						// All six fields of an item must decode, and the first failure stops the
						// loop. Example: with three items and item two's URL failing to decode,
						// item one has already been stored, the loop breaks, and the reset below
						// discards it.
						for (int ii = 0; ii < strRes.Length; ii++)
						{
							if (!CodeCtrl.DecryNW2Param(strRes[ii], ref strWork))
							{
								retErr = true;
								break;
							}

							if (!CodeCtrl.DecryNW2Param(strURL[ii], ref strURL1))
							{
								retErr = true;
								break;
							}

							if (!CodeCtrl.DecryNW2Param(strDLType[ii], ref strDLType1))
							{
								retErr = true;
								break;
							}

							if (!CodeCtrl.DecryNW2Param(strRipVarsion[ii], ref strRipVarsion1))
							{
								retErr = true;
								break;
							}

							if (!CodeCtrl.DecryNW2Param(strDepend[ii], ref strDepend1))
							{
								retErr = true;
								break;
							}

							if (!CodeCtrl.DecryNW2Param(strVersion[ii], ref strVersion1))
							{
								retErr = true;
								break;
							}

							// The decoded locals are reused across passes. Each call gets the
							// current item's values.
							ActionInfoProgram.Instance.SetDownloadInfo(strWork, strURL1, strDLType1, strRipVarsion1, strDepend1, strVersion1);
						}

						if (retErr)
						{
							// Clears partial entries and puts status back to ERROR before
							// reporting.
							ActionInfoProgram.Instance.InitDownloadInfo(ActionInfoProgram.DW_DATA_STATUS_ERROR);
							mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, MsgResZenravikWebAccess.MSG_ID_ERR_WEBSERVICE);
							throw mwsExcpt;
						}
						else
						{
							// EXIST is set only after every item decoded.
							ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_EXIST;
						}

					}
					else
					{
						ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_NONE;
					}
				}
				// Reached for both the EXIST and NONE outcomes.
				res = true;
			}
			catch (MiwsException e)
			{
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				mwsExcpt.SetParameter(e.Message);
				mwsExcpt.NtErrOutWithDialog();
			}
			finally
			{
				mwsExcpt.NtLogOut(1, MsgResZenravikWebAccess.MSG_ID_END_SUFFICIX);			// ログ出力
			}

			return res;
		}



		/// <summary>
		/// 登録キー
		/// </summary>
		public string propSerialKey
		{
			get { return _SerialKey; }
			set { this._SerialKey = value; }
		}

		/// <summary>
		/// PCID
		/// </summary>
		public string propPcID
		{
			get { return _PcID; }
			set { this._PcID = value; }
		}

		/// <summary>
		/// 言語ID
		/// </summary>
		public string propLocaleID
		{
			get { return _LocaleID; }
			set { this._LocaleID = value; }
		}

		/// <summary>
		/// 製品番号
		/// </summary>
		public string propProductNo
		{
			get { return _ProductNo; }
			set { this._ProductNo = value; }
		}

		/// <summary>
		/// RIP version
		/// </summary>
		public string propRipVersion
		{
			get { return _RipVersion; }
			set { this._RipVersion = value; }
		}

		/// <summary>
		/// DLの必要判定
		/// "0": ダウンロード不要　"1"(default): ダウンロード要
		/// </summary>
		public string propAuthFlg
		{
			// chkCancelKey first sets this to null, then to the still-encoded value from the
			// service. Decoding goes into a local, so this property never holds the decoded form.
			get { return _AuthFlg; }
			set { this._AuthFlg = value; }
		}

		/// <summary>
		/// エラーID
		/// </summary>
		public string propErrorID
		{
			// Both public methods overwrite this through out parameters, so it reflects only the
			// latest call.
			get { return _ErrorID; }
			set { this._ErrorID = value; }
		}

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		public String propErrorMessage
		{
			get { return _ErrorMessage; }
			set { this._ErrorMessage = value; }
		}

		/// <summary>
		/// Builds a new client on each call. The proxy is applied only when the proxy settings are
		/// enabled. If they are enabled but GetProxyInfo gives null, or if anything throws, the
		/// error is reported here and null is returned.
		/// </summary>
		private TelriVik.Program.miws.miws getMiws()
		{

			System.Net.WebProxy Proxy = null;

			MiwsException mwsExcpt = new MiwsException(this._DeviceUUID + MsgResZenravikWebAccess.MSG_ID_ACCESS_WEB);
			try
			{
				//ZenravikWeb認証通信インスタンスを生成
				TelriVik.Program.miws.miws miws = new TelriVik.Program.miws.miws();

				// プロキシ設定の取得
				XmlParamProxy xmlParam = InitData.Instance.ParamProxyInstance;
				if (xmlParam.propUse)
				{
					Proxy = xmlParam.GetProxyInfo();
					if (Proxy == null)
					{
						mwsExcpt.SetParameter(MiwsException.OUT_MODE_ERROUT, MsgResZenravikWebAccess.MSG_ID_OUT_MIWS_ERR);
						throw mwsExcpt;
					}
					//MIWS接続通信のプロキシを設定（ProxyにWebProxyをセット）
					miws.Proxy = Proxy;

				}

				// The finally block still runs before this return, so the end log is written on
				// success too.
				return miws;
			}
			catch (MiwsException e)
			{
				e.NtOutwithMode();
			}
			catch (Exception e)
			{
				mwsExcpt.SetParameter(e.Message);
				mwsExcpt.NtErrOutWithDialog();
			}
			finally
			{
				mwsExcpt.NtLogOut(1, MsgResZenravikWebAccess.MSG_ID_END_SUFFICIX);			// ログ出力
			}
			// Reached only after a caught exception. Callers treat null as failure.
			return null;
		}

	}


}
