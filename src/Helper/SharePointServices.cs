/*
 * Client proxies for four SharePoint SOAP services: Lists, Copy, Dws and Authentication. Each is a
 * SoapHttpClientProtocol whose constructor sets the .asmx URL, and each method sends a
 * document-literal, wrapped request through Invoke, passing the arguments in the order they are
 * declared. The attributes supply the SOAPAction and the namespaces the serializer writes and
 * reads. WebserviceHelper builds these proxies and puts either Windows credentials or one shared
 * CookieContainer on each of them.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace GSPMigratorCore.Helper
{
    #region Lists.asmx
    /// <summary>
    /// Proxy of SharePoint's Lists web service.
    /// </summary>
    [WebServiceBinding(Name = "ListsSoap", Namespace = Lists.Ns)]
    public class Lists : SoapHttpClientProtocol
    {
        /// <summary>
        /// SOAP namespace of the Lists, Copy and Authentication services; Copy and Authentication
        /// reuse it for their actions and XML types, while Dws has its own.
        /// </summary>
        public const string Ns = "http://schemas.microsoft.com/sharepoint/soap/";

        public Lists(string url)
        {
            Url = url;
        }

        /// <summary>
        /// With the Wrapped style, the request element is named after the operation and placed in
        /// Ns, and the SOAPAction is Ns followed by the operation name.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetListCollection", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetListCollection()
        {
            // The answer is a Lists element whose List children carry attributes such as BaseType,
            // Title and Hidden, which GetAllDocLib filters on.
            object[] results = Invoke("GetListCollection", new object[0]);
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod(Ns + "GetListItems", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetListItems(string listName, XmlNode queryOptions)
        {
            // queryOptions goes out as XML inside the request; GetAllItemsInDocLib puts a Folder
            // element in it so that only the rows of that folder come back.
            object[] results = Invoke("GetListItems", new object[] { listName, queryOptions });
            return (XmlNode)results[0];
        }
    }
    #endregion

    #region Copy.asmx
    /// <summary>
    /// Proxy of SharePoint's Copy web service.
    /// </summary>
    [WebServiceBinding(Name = "CopySoap", Namespace = Lists.Ns)]
    public class Copy : SoapHttpClientProtocol
    {
        public Copy(string url)
        {
            Url = url;
        }

        [SoapDocumentMethod(Lists.Ns + "CopyIntoItems", RequestNamespace = Lists.Ns, ResponseNamespace = Lists.Ns,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public uint CopyIntoItems(string SourceUrl, string[] DestinationUrls, FieldInformation[] Fields,
            [XmlElement(DataType = "base64Binary")] byte[] Stream, out CopyResult[] Results)
        {
            // Only the four in-parameters are sent; Invoke returns the uint result at index 0 and
            // the out-parameter Results at index 1.
            object[] results = Invoke("CopyIntoItems", new object[] { SourceUrl, DestinationUrls, Fields, Stream });
            Results = (CopyResult[])results[1];
            return (uint)results[0];
        }
    }

    /// <summary>
    /// A field value to set on a copied item; the migrator sets none.
    /// </summary>
    [XmlType(Namespace = Lists.Ns)]
    public class FieldInformation
    {
    }

    /// <summary>
    /// Outcome of copying to one destination.
    /// </summary>
    [XmlType(Namespace = Lists.Ns)]
    public class CopyResult
    {
        /// <summary>
        /// Both fields are read from attributes of each CopyResult element; UploadFile returns
        /// ErrorCode and appends ErrorMessage when it is not empty.
        /// </summary>
        [XmlAttribute]
        public string ErrorCode;

        [XmlAttribute]
        public string ErrorMessage;
    }
    #endregion

    #region Dws.asmx
    /// <summary>
    /// Proxy of SharePoint's Document Workspace web service.
    /// </summary>
    [WebServiceBinding(Name = "DwsSoap", Namespace = Dws.Ns)]
    public class Dws : SoapHttpClientProtocol
    {
        public const string Ns = "http://schemas.microsoft.com/sharepoint/soap/dws/";

        public Dws(string url)
        {
            Url = url;
        }

        [SoapDocumentMethod(Ns + "CreateFolder", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CreateFolder(string url)
        {
            // The result is the service's XML fragment as a string; an Error element inside it
            // reports a failed creation without raising a fault, and WebserviceHelper passes it on
            // unchanged.
            object[] results = Invoke("CreateFolder", new object[] { url });
            return (string)results[0];
        }
    }
    #endregion

    #region Authentication.asmx
    /// <summary>
    /// Proxy of SharePoint's Authentication web service, for form-based sites.
    /// </summary>
    [WebServiceBinding(Name = "AuthenticationSoap", Namespace = Lists.Ns)]
    public class Authentication : SoapHttpClientProtocol
    {
        public Authentication(string url)
        {
            Url = url;
        }

        [SoapDocumentMethod(Lists.Ns + "Login", RequestNamespace = Lists.Ns, ResponseNamespace = Lists.Ns,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginResult Login(string username, string password)
        {
            // On success the server sets the sign-on cookie, which lands in this proxy's
            // CookieContainer; the other proxies are authenticated only if they share that
            // container.
            object[] results = Invoke("Login", new object[] { username, password });
            return (LoginResult)results[0];
        }
    }

    /// <summary>
    /// Outcome of a form-based login.
    /// </summary>
    [XmlType(Namespace = Lists.Ns)]
    public class LoginResult
    {
        /// <summary>
        /// Only ErrorCode is mapped; the serializer skips the answer's other elements, such as
        /// CookieName.
        /// </summary>
        public string ErrorCode;
    }
    #endregion
}
