/*
 * Each test gets a fresh temporary root and a python3 server on a free port, installed as the
 * default web proxy, so FormCheckUpdate's requests are answered from files under root. xUnit
 * builds a new instance per test, so every test has its own server and root. Dispose kills the
 * server and deletes the root. The tests cover the version messages shown on load, ProcessItem's
 * handling of an external entity, and the link click.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SerialTool;
using Xunit;

// Runs the real FormCheckUpdate against stubs/update-server, reached as the HTTP proxy.
public class UpdateCheckTests : IDisposable
{
    /// <summary>
    /// Expected prefix of the label: the form's own version, then a blank line.
    /// </summary>
    private const string Current = "当前版本为：Version 1.0.0\r\n\r\n";
    private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly Process server;

    public UpdateCheckTests()
    {
        Directory.CreateDirectory(Path.Combine(root, "ServerUpdateFile", "SerialPort"));
        // Binding port 0 lets the OS choose a port, which is released for the server to take.
        int port = FreePort();
        string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.py");
        server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" {port} \"{root}\"") { UseShellExecute = false });
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        // Polls up to 50 times, 100 ms apart, until the server accepts a connection. If it never
        // does, the constructor still returns.
        for (int i = 0; i < 50; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) { Thread.Sleep(100); }
        }
    }

    public void Dispose()
    {
        server.Kill();
        Directory.Delete(root, true);
    }

    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// A null xml keeps whatever file was served before. Show raises Load, which fills the label
    /// and link.
    /// </summary>
    private void AssertLoad(string xml, string text, string link, bool linkVisible)
    {
        if (xml != null)
            File.WriteAllText(Path.Combine(root, "ServerUpdateFile", "SerialPort", "ServerUpdate.xml"), xml);
        using (FormCheckUpdate form = new FormCheckUpdate())
        {
            form.Show();
            Assert.Equal(text, form.Controls["labelCurrentVersion"].Text);
            Assert.Equal(link, form.Controls["linkLabelWeb"].Text);
            Assert.Equal(linkVisible, form.Controls["linkLabelWeb"].Visible);
        }
    }

    [Fact]
    public void LoadComparesServerVersionWithOwn()
    {
        AssertLoad("<U><Version>1.0.5</Version></U>", Current + "最新版本为：Version 1.0.5", "Update", true);
        AssertLoad("<U><Version>1.1</Version></U>", Current + "最新版本为：Version 1.1", "Update", true);
        AssertLoad("<U><Version>1.0.0</Version></U>", Current + "已经是最新版本，无需更新！", "Update", false);
        AssertLoad("<U><Version>1.0.0.0</Version></U>", Current + "已经是最新版本，无需更新！", "Update", false);
        AssertLoad("<U><Version>0.9.9</Version></U>", Current + "已经是最新版本，无需更新！", "Update", false);
        AssertLoad("<U><Version>1.0.5-beta</Version></U>", Current + "获取网络版本信息格式错误！", "网站获取", true);
        AssertLoad("<U><Version>105</Version></U>", Current + "获取网络版本信息格式错误！", "网站获取", true);
        AssertLoad("<U><Info><Version>1.0.5</Version></Info></U>", Current + "获取网络版本信息失败", "Update", true);
        // Nothing listens on a fresh free port, so the request fails and the label lacks the
        // Current prefix.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        AssertLoad(null, "获取网络版本信息失败!", "网站获取", true);
    }

    [Fact]
    public void ProcessItemReturnsServedDocumentWithoutFetchingEntities()
    {
        File.WriteAllText(Path.Combine(root, "secret.txt"), "secret");
        // The entity points at secret.txt through the proxy, so it would be served if it were
        // fetched.
        File.WriteAllText(Path.Combine(root, "doc.xml"),
            "<!DOCTYPE Doc [<!ENTITY e SYSTEM \"http://www.vendor.example/secret.txt\">]><Doc><Version>2.1</Version>&e;</Doc>");
        XmlDocument doc = new FormCheckUpdate().ProcessItem("http://www.vendor.example/doc.xml");
        Assert.Equal("2.1", doc.DocumentElement["Version"].InnerText);
        Assert.DoesNotContain("secret", doc.DocumentElement.InnerText);
    }

    [Fact]
    public void LinkClickMarksVisitedAndOpensProductPage()
    {
        // Mono runs the URL as a program path under the working directory: a browser stand-in.
        string page = Path.Combine(root, "http:", "www.vendor.example", "pages", "SerialPort", "serialport.html");
        // The script's path mirrors the URL under root, with the working directory set to root
        // below.
        Directory.CreateDirectory(Path.GetDirectoryName(page));
        File.WriteAllText(page, "#!/bin/sh\ntouch \"$0.opened\"\n");
        Process.Start("chmod", $"+x \"{page}\"").WaitForExit();
        Environment.CurrentDirectory = root;
        using (FormCheckUpdate form = new FormCheckUpdate())
        {
            LinkLabel link = (LinkLabel)form.Controls["linkLabelWeb"];
            // OnClick is protected, so reflection stands in for a user click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty });
            Assert.True(link.LinkVisited);
        }
        // The script runs in a separate process, so the marker file is awaited for up to about 5
        // seconds.
        for (int i = 0; i < 50 && !File.Exists(page + ".opened"); i++)
            Thread.Sleep(100);
        Assert.True(File.Exists(page + ".opened"));
    }
}
