// Stand-in for a SharePoint 2007 site: SharePoint, a host program, is not rebuilt here. It
// answers the web service calls the migrator makes, in the SOAP shapes its proxies read, on a
// data folder: each top-level folder is a document library, and the folders and files below it
// are the library's. Any URL path before /_vti_bin/ (such as /sites/demo) is that one site.
// Usage: mono SharePointStub.exe PORT DATAFOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace SharePointStub
{
    /// <summary>
    /// Serves every request from a folder on disk and checks neither credentials nor cookies,
    /// unlike SharePoint, which refuses unauthenticated calls unless anonymous access is enabled.
    /// </summary>
    public class SharePointSite
    {
        private const string Ns = "http://schemas.microsoft.com/sharepoint/soap/";
        private const string DwsNs = "http://schemas.microsoft.com/sharepoint/soap/dws/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;

        public static void Main(string[] args)
        {
            new SharePointSite(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("SharePoint stand-in on port " + args[0] + ", site folder " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// A site on the given port of this machine, its libraries in dataFolder.
        /// </summary>
        public SharePointSite(int port, string dataFolder)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
            }
        }

        #region Requests
        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                int vti = path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase);
                if (vti < 0)
                {
                    throw new InvalidOperationException("Not a web service: " + path);
                }
                string sitePath = path.Substring(0, vti);
                string service = path.Substring(vti + "/_vti_bin/".Length);

                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement call = (XmlElement)request.SelectSingleNode("//*[local-name()='Body']/*");
                string argument = Argument(call, "listName") ?? Argument(call, "url") ?? Argument(call, "string") ?? Argument(call, "username");
                Console.WriteLine("{0} {1} {2}", service, call.LocalName, argument);

                body = Answer(context, call, sitePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("  fault: " + ex.Message);
                status = 500;
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                    + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Answer(HttpListenerContext context, XmlElement call, string sitePath)
        {
            switch (call.LocalName)
            {
                case "GetListCollection":
                    return Response(call, Ns, "<GetListCollectionResult>" + GetListCollection(sitePath) + "</GetListCollectionResult>");
                case "GetListItems":
                    return Response(call, Ns, "<GetListItemsResult>" + GetListItems(call, context.Request.Url, sitePath) + "</GetListItemsResult>");
                case "CreateFolder":
                    return Response(call, DwsNs, "<CreateFolderResult>" + SecurityElement.Escape(CreateFolder(Argument(call, "url"))) + "</CreateFolderResult>");
                case "CopyIntoItems":
                    return Response(call, Ns, "<CopyIntoItemsResult>0</CopyIntoItemsResult><Results>" + CopyIntoItems(call, sitePath) + "</Results>");
                case "Login":
                    // Any non-empty user name signs on whatever the password, unlike SharePoint,
                    // which checks the name and password and answers PasswordNotMatch only when
                    // they do not match.
                    if (string.IsNullOrEmpty(Argument(call, "username")))
                    {
                        return Response(call, Ns, "<LoginResult><ErrorCode>PasswordNotMatch</ErrorCode></LoginResult>");
                    }
                    context.Response.AppendHeader("Set-Cookie", ".ASPXAUTH=" + Guid.NewGuid().ToString("N") + "; path=/");
                    return Response(call, Ns, "<LoginResult><CookieName>.ASPXAUTH</CookieName><ErrorCode>NoError</ErrorCode><TimeoutSeconds>1800</TimeoutSeconds></LoginResult>");
                default:
                    throw new InvalidOperationException("Unknown method " + call.LocalName);
            }
        }

        private static string Response(XmlElement call, string ns, string content)
        {
            return "<" + call.LocalName + "Response xmlns=\"" + ns + "\">" + content + "</" + call.LocalName + "Response>";
        }

        /// <summary>
        /// Text of the call's first element of that name, at any depth.
        /// </summary>
        private static string Argument(XmlElement call, string name)
        {
            XmlNode node = call.SelectSingleNode(".//*[local-name()='" + name + "']");
            return node == null ? null : node.InnerText;
        }
        #endregion

        #region Services
        private string GetListCollection(string sitePath)
        {
            StringBuilder lists = new StringBuilder("<Lists>");
            foreach (string library in Directory.GetDirectories(dataFolder))
            {
                string title = Path.GetFileName(library);
                lists.AppendFormat("<List Title=\"{0}\" WebFullUrl=\"{1}\" BaseType=\"1\" ServerTemplate=\"101\" Hidden=\"{2}\" />",
                    SecurityElement.Escape(title), SecurityElement.Escape(sitePath), title.StartsWith("_") ? "True" : "False");
            }
            return lists.Append("</Lists>").ToString();
        }

        private string GetListItems(XmlElement call, Uri requestUrl, string sitePath)
        {
            string listName = Argument(call, "listName");
            // A library is found only by its folder name, unlike SharePoint, which also accepts
            // the list's GUID as listName.
            if (!Directory.Exists(Path.Combine(dataFolder, listName)))
            {
                throw new InvalidOperationException("List does not exist: " + listName);
            }
            string folder = Argument(call, "Folder");
            if (string.IsNullOrEmpty(folder))
            {
                folder = listName;
            }
            string directory = Path.Combine(dataFolder, folder);
            if (!Directory.Exists(directory))
            {
                throw new InvalidOperationException("Folder does not exist: " + folder);
            }

            List<string> children = new List<string>(Directory.GetDirectories(directory));
            int folderCount = children.Count;
            children.AddRange(Directory.GetFiles(directory));
            StringBuilder rows = new StringBuilder();
            for (int i = 0; i < children.Count; i++)
            {
                string name = Path.GetFileName(children[i]);
                string relative = folder.Trim('/') + "/" + name;
                string encoded = requestUrl.GetLeftPart(UriPartial.Authority);
                foreach (string segment in (sitePath + "/" + relative).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    encoded += "/" + Uri.EscapeDataString(segment);
                }
                int id = i + 1;
                rows.AppendFormat("<z:row ows_FSObjType=\"{0};#{1}\" ows_FileLeafRef=\"{0};#{2}\" ows_FileRef=\"{0};#{3}\" ows_EncodedAbsUrl=\"{4}\" />",
                    id, i < folderCount ? 1 : 0, SecurityElement.Escape(name),
                    SecurityElement.Escape((sitePath + "/" + relative).TrimStart('/')), SecurityElement.Escape(encoded));
            }
            return "<listitems xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\"><rs:data ItemCount=\""
                + children.Count + "\">" + rows + "</rs:data></listitems>";
        }

        private string CreateFolder(string url)
        {
            string[] segments = url.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length < 2 || !Directory.Exists(Path.Combine(dataFolder, segments[0])))
            {
                return "<Error ID=\"7\">ListNotFound</Error>";
            }
            string directory = Path.Combine(dataFolder, string.Join("/", segments));
            if (Directory.Exists(directory))
            {
                return "<Error ID=\"13\">AlreadyExists</Error>";
            }
            if (!Directory.Exists(Path.GetDirectoryName(directory)))
            {
                return "<Error ID=\"10\">FolderNotFound</Error>";
            }
            Directory.CreateDirectory(directory);
            return "<Result/>";
        }

        private string CopyIntoItems(XmlElement call, string sitePath)
        {
            // Only the first destination URL is written, and SourceUrl and Fields are ignored,
            // unlike SharePoint, which copies to each URL in DestinationUrls and returns one
            // CopyResult for each.
            string destination = Argument(call, "string");
            string path = Uri.UnescapeDataString(new Uri(destination).AbsolutePath);
            string relative = path.StartsWith(sitePath + "/") ? path.Substring(sitePath.Length + 1) : "";
            string file = Path.Combine(dataFolder, relative);
            string error;
            if (relative.IndexOf('/') < 0 || !Directory.Exists(Path.GetDirectoryName(file)))
            {
                error = "ErrorCode=\"DestinationInvalid\" ErrorMessage=\"The destination folder does not exist on the site.\"";
            }
            else
            {
                File.WriteAllBytes(file, Convert.FromBase64String(Argument(call, "Stream")));
                error = "ErrorCode=\"Success\"";
            }
            return "<CopyResult " + error + " DestinationUrl=\"" + SecurityElement.Escape(destination) + "\" />";
        }
        #endregion
    }
}
