/*
 * Checks on load whether a newer release exists: the form fetches an XML document over HTTP, reads
 * the text of the root's Version child and compares it with the running application's product
 * version. The status label and the link's caption and visibility are set for each outcome: fetch
 * failure, missing element, unparsable text, newer release, or already current. Clicking the link
 * opens the product web page in the default handler. ProcessItem does the same fetch-and-load, but
 * leaves exceptions to its caller.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.Diagnostics;
using System.IO;

namespace SerialTool
{
    public partial class FormCheckUpdate : Form
    {
        public FormCheckUpdate()
        {
            InitializeComponent();
        }

        #region private void FormCheckUpdate_Load(object sender, EventArgs e)
        private void FormCheckUpdate_Load(object sender, EventArgs e)
        {
            // The trailing blank lines place the status text, which later steps append with +=,
            // below the version line.
            labelCurrentVersion.Text = "当前版本为：Version " + Application.ProductVersion + "\r\n\r\n";

            XmlDocument doc;
            string URL = "http://www.vendor.example/ServerUpdateFile/SerialPort/ServerUpdate.xml";
            WebRequest wp;

            WebResponse wr;
            Stream s;
            try
            {
                wp = WebRequest.Create(URL);
                using (wr = wp.GetResponse())
                using (s = wr.GetResponseStream())
                {
                    doc = new XmlDocument();
                    // With no resolver, any DTD or external reference in the response is not
                    // fetched.
                    doc.XmlResolver = null;

                    doc.Load(s);
                }
            }
            catch (Exception ex)
            {
                // Any request or XML parse failure ends here. This assignment replaces the
                // current-version text instead of appending to it, and returning keeps doc from
                // being read unassigned.
                labelCurrentVersion.Text = "获取网络版本信息失败!";
                linkLabelWeb.Text = "网站获取";
                return;
            }

            XmlNode root = doc.DocumentElement;

            XmlNode node;
            // Only a direct child of the root named Version is read.
            node = root.SelectSingleNode("Version");
            if (node == null)
            {
                labelCurrentVersion.Text += "获取网络版本信息失败";
                linkLabelWeb.Visible = true;
                return;
            }

            string scrData= node.InnerText;
            Version server;
            // The text must parse as at least major.minor.
            if (scrData.Contains(".") && Version.TryParse(scrData, out server))
            {
                // Both versions are compared part by part, a missing part counting as 0:
                // 1.1 is newer than 1.0.5, and 1.0 equals 1.0.0.
                Version client = new Version(Application.ProductVersion);
                // Version reports an absent build or revision as -1, which would sort 1.0 below
                // 1.0.0, so clamping both to 0 makes them equal.
                Func<Version, Version> full = v => new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
                int result = full(server).CompareTo(full(client));

                // An equal or older server version counts as current and hides the link.
                if (result > 0)
                {
                    labelCurrentVersion.Text += "最新版本为：Version "+ scrData;
                    linkLabelWeb.Visible = true;
                    linkLabelWeb.Text = "Update";
                }
                else
                {
                    labelCurrentVersion.Text += "已经是最新版本，无需更新！";
                    linkLabelWeb.Visible = false;
                }
            }
            else
            {
                labelCurrentVersion.Text += "获取网络版本信息格式错误！";
                linkLabelWeb.Text = "网站获取";
                linkLabelWeb.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Request and parse exceptions propagate to the caller. The response and stream are
        /// disposed before the loaded document is returned.
        /// </summary>
        public XmlDocument ProcessItem(string URL)
        {
            WebRequest wp = WebRequest.Create(URL);

            using (WebResponse wr = wp.GetResponse())
            using (Stream s = wr.GetResponseStream())
            {
                XmlDocument myXmlDocument = new XmlDocument();
                myXmlDocument.XmlResolver = null;

                // Load the stream into the XmlDocument ...
                myXmlDocument.Load(s);
                return myXmlDocument;
            }
        }

        private void linkLabelWeb_Click(object sender, EventArgs e)
        {
            // Marks the link as visited before the page is launched.
            this.linkLabelWeb.LinkVisited = true;
            Process.Start("http://www.vendor.example/pages/SerialPort/serialport.html");
        }
    }
}
