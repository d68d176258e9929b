// A stand-in for the MIWS server, the maker's SOAP web service, which cannot be had here.
// chkCancelKey is a licence check and always refuses; getSoftware answers from catalogue.csv.
using System.ServiceModel;
using System.Text;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<Miws>();
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<Miws>("/miws.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

[ServiceContract(Namespace = "http://tempuri.org/")]
public class Miws
{
	static string Encode(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

	[OperationContract]
	public string chkCancelKey(string serialKey, string pcID, string localeID, out string errorID, out string errorMessage)
	{
		errorID = null;
		errorMessage = null;
		return Encode("0");
	}

	/// <summary>The catalogue's rows for the product no, RIP version and locale, one encoded array a column.</summary>
	[OperationContract]
	public string[] getSoftware(string productNo, string ripVersion, string localeID, out string[] url, out string[] dlType, out string[] ripVersion1, out string[] depend, out string[] version, out string errorID, out string errorMessage)
	{
		var rows = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "catalogue.csv")).Skip(1).Select(line => line.Split(','))
			.Where(row => row[0] == productNo && row[1] == ripVersion && row[2] == localeID).ToList();
		string[] Column(int index) => rows.Select(row => Encode(row[index])).ToArray();
		url = Column(4);
		dlType = Column(5);
		ripVersion1 = Column(6);
		depend = Column(7);
		version = Column(8);
		errorID = null;
		errorMessage = null;
		return Column(3);
	}
}
