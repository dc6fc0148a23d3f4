using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Management;
using System.Xml;
using System.Windows.Forms;

namespace TordaNia
{
    class Common
    {
        public static string methodology = "Jack Pot";
        public static Settings settings { get; set; }
        public static bool checkUrlVisit(string url)
        {
            // 用HttpWebRequest验证网址
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                // GetResponse throws WebException for non-success status codes, so those also end
                // up returning false. Only WebException is caught; an invalid URL throws from
                // Create.
                var response = (HttpWebResponse)request.GetResponse();
                if(response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
            }
            catch (WebException e)
            {
                string msg = e.Message.ToString();
                return false;
            }
            return false;
        }
        public static string GetUUID()
        {
            string returnStr = "";
            using (ManagementObjectSearcher oManagementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystemProduct"))  // 获取计算机UUID
            {
                // If several rows come back, the last UUID wins. With no rows, "" is returned.
                foreach (ManagementObject oReturn in oManagementObjectSearcher.Get())
                {
                    returnStr = oReturn["UUID"].ToString();
                }
            }
            return returnStr;
        }
        public static string Http_Get(string Url, string postDataStr)
        {
            string responseStr = "";
            // If either part is empty, no request is sent and "" is returned. Network errors from
            // GetResponse are not caught here.
            if (Url != "" && postDataStr != "")
            {
                // Url is joined to postDataStr with no separator, so Url must already end with "?"
                // (the login caller passes one).
                string uri = Url + postDataStr;
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                // Timeout is in milliseconds: 10000 gives 10 seconds.
                request.Timeout = 10000;
                var response = (HttpWebResponse)request.GetResponse();
                var myResponseStream = response.GetResponseStream();
                var myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                responseStr = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();
            }
            return responseStr;
        }
        public static Settings LoadSetting(string xmlfile)
        {
            Settings setting = new Settings();
            if (File.Exists(xmlfile))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(xmlfile);

                XmlNode genernalNode = xDoc.SelectSingleNode("/NXoneSetting");
                
                if (genernalNode != null)
                {
                    string phone = getNodeValue(genernalNode, "phone");
                    string password = getNodeValue(genernalNode, "password");
                    setting.Phone = phone;
                    setting.Password = password;
                }
            }
            return setting;
        }
        public static string getNodeValue(XmlNode genernal_node, string xpath)
        {
            string value = "";
            // The path starts with "/", so it is resolved from the document root; genernal_node
            // only supplies the document, not a starting point.
            XmlNode valueNode = genernal_node.SelectSingleNode("/NXoneSetting/" + xpath);
            if (valueNode != null)
            {
                value = valueNode.InnerText;
            }
            return value;
        }
        public static bool validateAccount()
        {
            bool validate = false;
            
            string localPath = Path.GetDirectoryName(Application.ExecutablePath);
            string xmlPath = localPath + "\\patch.xml";
            if (!File.Exists(xmlPath))
            {
                MessageBox.Show("未检测到文件patch.xml文件，请确定patch.xml文件是否存在。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return validate;
            }

            string current_version = Application.ProductVersion;//获取exe的当前版本号
            // Credentials are loaded only after the version check returns 200. settings is
            // assigned even when the login below fails.
            if (checkUrlVisit("http://www.vendor-site.example:800/patchapi/VersionCheck.aspx?Product=SdlxliffSplit&Version=" + current_version))
            {
                settings = Common.LoadSetting(xmlPath);
                // Both are null only when patch.xml lacks the NXoneSetting root. A missing phone
                // or password node yields an empty string, which still passes this check.
                if(settings.Phone != null || settings.Password != null)
                {
                    string response = Common.Http_Get("http://admin.vendor-site.example/api/user/login?", "phone=" + settings.Phone + "&password=" + settings.Password + "&device=hjd");
                    // Only an exact body of "1" counts as a successful login.
                    if (response == "1")
                    {
                        validate = true;
                    }
                }
                
            }
            return validate;
        }
    }   
    public class Settings
    {
        public string Phone { get; set; }
        public string Password { get; set; }
    }
    public class Group
    {
        public string GroupContent { get; set; }
        public string CharacterAmount { get; set; }
        public string SegmentAmount { get; set; }
        public List<string> SegmentIDList { get; set; }
    }

}
