/*
 * Runs WebMethodInstance against the MIWS endpoint configured in Settings.xml and checks the
 * status and rows it leaves in the shared ActionInfoProgram singleton.
 */
using TelriVik.Program;
using TelriVikCom.Initialize;
using TelriVikCom.XmlParam.MiwsProxy;
using Xunit;

namespace TelriVik.Tests
{
	public class WebMethodInstanceTests
	{
		[Fact]
		public void ChkCancelKeyIsRefusedByTheStandIn()
		{
			WebMethodInstance web = new WebMethodInstance();
			web.propSerialKey = "KEY-0001";
			web.propPcID = "PC01";
			web.propLocaleID = "ja-JP";
			// A refused key returns false and leaves NOAUTH as the status.
			Assert.False(web.chkCancelKey());
			Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_NOAUTH, ActionInfoProgram.Instance.DownloadInforStatus);
		}

		[Fact]
		public void GetSoftwareStoresEachMatchingRowOrNone()
		{
			WebMethodInstance web = new WebMethodInstance();
			web.propProductNo = "PX-100";
			web.propRipVersion = "5.0";
			web.propLocaleID = "ja-JP";
			Assert.True(web.getSoftware());
			Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_EXIST, ActionInfoProgram.Instance.DownloadInforStatus);
			// Each row holds software, URL, type, RIP version, dependency and version in that
			// order; an empty dependency stays an empty string.
			Assert.Equal(new[] {
				new[] { "PhotoFilter", "http://download.example/photofilter.zip", "1", "5.0", "", "2.1.0" },
				new[] { "ColorProfile", "http://download.example/colorprofile.zip", "2", "5.0", "PhotoFilter", "1.4.2" } },
				ActionInfoProgram.Instance.propDownloadInfo);

			// A product with no match still returns true, clears earlier rows and sets NONE, so
			// nothing from the first call remains.
			web.propProductNo = "PX-999";
			Assert.True(web.getSoftware());
			Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_NONE, ActionInfoProgram.Instance.DownloadInforStatus);
			Assert.Empty(ActionInfoProgram.Instance.propDownloadInfo);
		}

		[Fact]
		public void ProxyUseWithoutAddressFailsBeforeAnyCall()
		{
			XmlParamProxy proxy = InitData.Instance.ParamProxyInstance;
			proxy.propUse = true;
			proxy.propAddress = "";
			try
			{
				// Status is preset to EXIST so that ERROR afterwards shows the call itself reset
				// it.
				ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_EXIST;
				WebMethodInstance web = new WebMethodInstance();
				Assert.False(web.chkCancelKey());
				Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_ERROR, ActionInfoProgram.Instance.DownloadInforStatus);
			}
			finally
			{
				// Only the use flag is restored on the shared proxy settings, which every later
				// test in the process sees.
				proxy.propUse = false;
			}
		}
	}
}
