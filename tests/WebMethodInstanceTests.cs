using TelriVik.Program;
using TelriVikCom.Initialize;
using TelriVikCom.XmlParam.MiwsProxy;
using Xunit;

namespace TelriVik.Tests
{
	public class WebMethodInstanceTests
	{
		[Fact]
		public void ProxyUseWithoutAddressFailsBeforeAnyCall()
		{
			XmlParamProxy proxy = (XmlParamProxy)InitData.Instance.ParamProxyInstance;
			proxy.propUse = true;
			proxy.propAddress = "";
			try
			{
				ActionInfoProgram.Instance.DownloadInforStatus = ActionInfoProgram.DW_DATA_STATUS_EXIST;
				WebMethodInstance web = new WebMethodInstance();
				Assert.False(web.chkCancelKey());
				Assert.Equal(ActionInfoProgram.DW_DATA_STATUS_ERROR, ActionInfoProgram.Instance.DownloadInforStatus);
			}
			finally
			{
				proxy.propUse = false;
			}
		}
	}
}
