/*
 * Checks that DecryNW2Param decodes valid Base64 of UTF-8 text and that null or malformed input
 * returns false without touching dst.
 */
using TelriVikCom.Code;
using Xunit;

namespace TelriVik.Tests
{
	public class CodeCtrlTests
	{
		[Fact]
		public void DecryNW2ParamDecodesBase64AndRefusesNullOrInvalid()
		{
			string dst = "untouched";
			Assert.True(CodeCtrl.DecryNW2Param("44OV44Kj44Or44K/IEE=", ref dst));
			Assert.Equal("フィルタ A", dst);

			dst = "untouched";
			Assert.False(CodeCtrl.DecryNW2Param(null, ref dst));
			Assert.False(CodeCtrl.DecryNW2Param("not base64!", ref dst));
			Assert.Equal("untouched", dst);
		}
	}
}
