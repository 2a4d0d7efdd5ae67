using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;

using GSPMigratorCore.GSPObjects;
using GSPMigratorCore.Misc;

namespace GSPMigratorCore.Helper
{
    /// <summary>
    /// Talks to a SharePoint 2007 site through its web services at &lt;site URL&gt;/_vti_bin/.
    /// </summary>
    public class WebserviceHelper
    {
        private Lists lists;
        private Copy copy;
        private Dws dws;

        /// <summary>
        /// A helper bound to no site; touches no network.
        /// </summary>
        public WebserviceHelper()
        {
        }

        /// <summary>
        /// A helper for the site, signed on with Windows credentials or, form-based, through one
        /// login whose cookie every service shares.
        /// </summary>
        /// <param name="siteUrl"></param>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="domain"></param>
        /// <param name="formsAuthentication">true for a form-based site</param>
        /// <exception cref="GSPException">The form-based login was refused.</exception>
        public WebserviceHelper(string siteUrl, string account, string password, string domain, bool formsAuthentication)
        {
            string serviceUrl = siteUrl.TrimEnd('/') + "/_vti_bin/";
            lists = new Lists(serviceUrl + "Lists.asmx");
            copy = new Copy(serviceUrl + "Copy.asmx");
            dws = new Dws(serviceUrl + "Dws.asmx");
            SoapHttpClientProtocol[] services = { lists, copy, dws };

            if (formsAuthentication)
            {
                CookieContainer cookies = new CookieContainer();
                Authentication authentication = new Authentication(serviceUrl + "Authentication.asmx");
                authentication.CookieContainer = cookies;
                LoginResult login = authentication.Login(account, password);
                if (login.ErrorCode != "NoError")
                {
                    throw new GSPException("Login failed: " + login.ErrorCode);
                }
                foreach (SoapHttpClientProtocol service in services)
                {
                    service.CookieContainer = cookies;
                }
            }
            else
            {
                foreach (SoapHttpClientProtocol service in services)
                {
                    service.Credentials = new NetworkCredential(account, password, domain);
                }
            }
        }

        /// <summary>
        /// The site's document libraries.
        /// </summary>
        /// <param name="hideDefault">Leave out the hidden ones and those of other templates than
        /// the document library's (101): the galleries and system libraries of every site</param>
        public List<GSPDocLib> GetAllDocLib(bool hideDefault)
        {
            List<GSPDocLib> docLibs = new List<GSPDocLib>();
            foreach (XmlElement list in Rows(lists.GetListCollection(), "List"))
            {
                if (list.GetAttribute("BaseType") != "1")
                {
                    continue;
                }
                if (hideDefault && (list.GetAttribute("Hidden") == "True" || list.GetAttribute("ServerTemplate") != "101"))
                {
                    continue;
                }
                GSPDocLib docLib = new GSPDocLib();
                docLib.Title = list.GetAttribute("Title");
                docLib.WebFullUrl = list.GetAttribute("WebFullUrl");
                docLibs.Add(docLib);
            }
            return docLibs;
        }

        /// <summary>
        /// The files and folders directly in a library's folder.
        /// </summary>
        /// <param name="docLibName">The library's title</param>
        /// <param name="folderTaxonomy">The folder, relative to the site: "Shared Documents/Docs"</param>
        /// <param name="folders">The folders</param>
        /// <returns>The files</returns>
        public List<GSPListItem> GetAllItemsInDocLib(string docLibName, string folderTaxonomy, out List<GSPFolder> folders)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement queryOptions = doc.CreateElement("QueryOptions");
            queryOptions.AppendChild(doc.CreateElement("Folder")).InnerText = folderTaxonomy;

            List<GSPListItem> items = new List<GSPListItem>();
            folders = new List<GSPFolder>();
            foreach (XmlElement row in Rows(lists.GetListItems(docLibName, queryOptions), "row"))
            {
                if (LookupValue(row.GetAttribute("ows_FSObjType")) == "1")
                {
                    GSPFolder folder = new GSPFolder();
                    folder.Name = LookupValue(row.GetAttribute("ows_FileLeafRef"));
                    folder.SiteSlashParentFolder = LookupValue(row.GetAttribute("ows_FileRef"));
                    folders.Add(folder);
                }
                else
                {
                    GSPListItem item = new GSPListItem();
                    item.FileName = LookupValue(row.GetAttribute("ows_FileLeafRef"));
                    item.WebFullUrl = LookupValue(row.GetAttribute("ows_EncodedAbsUrl"));
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Creates a folder.
        /// </summary>
        /// <param name="folderUrl">The folder, relative to the site: "Shared Documents/Docs"</param>
        /// <returns>The service's result as it is: "&lt;Result/&gt;", or an Error element</returns>
        /// <exception cref="GSPException">The call failed.</exception>
        public string CreateFolder(string folderUrl)
        {
            try
            {
                return dws.CreateFolder(folderUrl);
            }
            catch (WebException ex)
            {
                throw new GSPException("CreateFolder failed: " + folderUrl, ex);
            }
            catch (SoapException ex)
            {
                throw new GSPException("CreateFolder failed: " + folderUrl, ex);
            }
        }

        /// <summary>
        /// Uploads a local file.
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="destinationUrl">The file's URL on the site</param>
        /// <returns>The copy's error code ("Success", ...), then its message where there is one</returns>
        /// <exception cref="GSPException">The file could not be read or the call failed.</exception>
        public string UploadFile(string localPath, string destinationUrl)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(localPath);
                CopyResult[] results;
                copy.CopyIntoItems(destinationUrl, new string[] { destinationUrl }, new FieldInformation[0], bytes, out results);
                return string.IsNullOrEmpty(results[0].ErrorMessage)
                    ? results[0].ErrorCode
                    : results[0].ErrorCode + " " + results[0].ErrorMessage;
            }
            catch (IOException ex)
            {
                throw new GSPException("Cannot read " + localPath, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new GSPException("Cannot read " + localPath, ex);
            }
            catch (WebException ex)
            {
                throw new GSPException("Upload failed: " + destinationUrl, ex);
            }
            catch (SoapException ex)
            {
                throw new GSPException("Upload failed: " + destinationUrl, ex);
            }
        }

        /// <summary>
        /// The elements of a service's answer with the given local name.
        /// </summary>
        private static XmlNodeList Rows(XmlNode result, string localName)
        {
            return result.SelectNodes(".//*[local-name()='" + localName + "']");
        }

        /// <summary>
        /// A lookup value without its "id;#" prefix.
        /// </summary>
        private static string LookupValue(string value)
        {
            int separator = value.IndexOf(";#");
            return separator < 0 ? value : value.Substring(separator + 2);
        }
    }
}
