/*
 * A SOAP client for the MIWS web service, built on SoapHttpClientProtocol, with its endpoint read
 * from Settings.xml through InitData. Each method sends its inputs as one wrapped document-literal
 * request. It then unpacks the response array: the return value first, then the out parameters in
 * their declared order.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using TelriVikCom.Initialize;

namespace TelriVik.Program.miws
{
	/// <summary>
	/// MIWS（SOAP）のクライアント
	/// </summary>
	[WebServiceBinding(Name = "miwsSoap", Namespace = "http://tempuri.org/")]
	public class miws : SoapHttpClientProtocol
	{
		public miws()
		{
			// Creating a client loads InitData, so a missing Settings.xml fails here.
			this.Url = InitData.Instance.propMiwsUrl;
		}

		[SoapDocumentMethod("http://tempuri.org/chkCancelKey", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string chkCancelKey(string serialKey, string pcID, string localeID, out string errorID, out string errorMessage)
		{
			// Invoke looks up this method's SOAP attribute by the name given, so the string must
			// match the method name.
			object[] results = this.Invoke("chkCancelKey", new object[] { serialKey, pcID, localeID });
			errorID = (string)results[1];
			errorMessage = (string)results[2];
			return (string)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/getSoftware", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] getSoftware(string productNo, string ripVersion, string localeID, out string[] url, out string[] dlType, out string[] ripVersion1, out string[] depend, out string[] version, out string errorID, out string errorMessage)
		{
			// Of the returned objects, indexes 0 to 5 are string arrays and 6 and 7 are single
			// strings.
			object[] results = this.Invoke("getSoftware", new object[] { productNo, ripVersion, localeID });
			url = (string[])results[1];
			dlType = (string[])results[2];
			ripVersion1 = (string[])results[3];
			depend = (string[])results[4];
			version = (string[])results[5];
			errorID = (string)results[6];
			errorMessage = (string)results[7];
			return (string[])results[0];
		}
	}
}
