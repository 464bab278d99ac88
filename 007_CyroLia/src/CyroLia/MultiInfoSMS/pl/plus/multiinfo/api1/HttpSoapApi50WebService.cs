namespace CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Client of the MultiInfo SOAP SMS gateway; Url comes from SmartGas.MultiInfoSMS.Configuration.Settings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="HttpSoapApi50WebServiceSoapBinding", Namespace="http://www.multiinfo.plus.pl")]
    public partial class HttpSoapApi50WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public HttpSoapApi50WebService() {
            this.Url = global::SmartGas.MultiInfoSMS.Configuration.Settings.Default.CyroLia_MultiInfoSMS_pl_plus_multiinfo_api1_HttpSoapApi50WebService;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.multiinfo.plus.pl/GetSms", RequestNamespace="http://www.multiinfo.plus.pl", ResponseNamespace="http://www.multiinfo.plus.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ApiSmsIn GetSms(string login, string password, int serviceId, int timeout, bool waitForSms, bool markAsRead) {
            object[] results = this.Invoke("GetSms", new object[] {
                        login,
                        password,
                        serviceId,
                        timeout,
                        waitForSms,
                        markAsRead});
            return ((ApiSmsIn)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.multiinfo.plus.pl/ConfirmSms", RequestNamespace="http://www.multiinfo.plus.pl", ResponseNamespace="http://www.multiinfo.plus.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfirmSms(string login, string password, long smsId, bool deleteContent) {
            this.Invoke("ConfirmSms", new object[] {
                        login,
                        password,
                        smsId,
                        deleteContent});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.multiinfo.plus.pl/SendSmsRaw", RequestNamespace="http://www.multiinfo.plus.pl", ResponseNamespace="http://www.multiinfo.plus.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long SendSmsRaw(string login, string password, ApiSmsOutRaw sms, bool sendNow) {
            object[] results = this.Invoke("SendSmsRaw", new object[] {
                        login,
                        password,
                        sms,
                        sendNow});
            return ((long)(results[0]));
        }
    }
}
