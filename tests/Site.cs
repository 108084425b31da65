/*
 * Starts the xsp4 server on a free loopback port from the test site's folder, waits until it
 * serves a grid page, and kills it on dispose. Browser is the cookie-keeping HTTP client the tests
 * use against it, and SiteCollection makes xUnit build one Site for every class in the "site"
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace TComponentsTest.Tests
{
    // 用 xsp4 在回环地址的空闲端口上启动真实站点
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Resolved once, before any Site is built.
        /// </summary>
        public static readonly string RepoRoot = FindRepoRoot();
        readonly Process xsp;
        public readonly string BaseUrl;

        public Site()
        {
            // Port 0 lets the OS pick a free port; the listener is stopped right away so xsp4 can
            // bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            xsp = Process.Start(new ProcessStartInfo(Path.Combine(RepoRoot, "stubs", "xsp4", "xsp4"), "--address 127.0.0.1 --port " + port + " --nonstop")
            {
                WorkingDirectory = Path.Combine(RepoRoot, "001_test", "src", "test", "TComponentsTest"),
                UseShellExecute = false
            });
            // Polls every half second for up to two minutes; request errors are swallowed only
            // before the deadline, after which they propagate.
            var deadline = DateTime.Now.AddMinutes(2);
            while (true)
            {
                try
                {
                    // Success needs the page to render the grid, not merely to answer.
                    if (new Browser(this).Get("Test1.aspx").Contains("TwfGridView1")) return;
                }
                catch (Exception) when (DateTime.Now < deadline)
                {
                }
                // Reached when responses arrive after the deadline but lack the grid.
                if (DateTime.Now > deadline) throw new TimeoutException("xsp4 did not serve Test1.aspx");
                Thread.Sleep(500);
            }
        }

        static string FindRepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "xsp4", "xsp4"))) dir = dir.Parent;
            return dir.FullName;
        }

        public void Dispose()
        {
            if (!xsp.HasExited) xsp.Kill();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    // 带 Cookie 的简单客户端: 取页面, 连同页面的隐藏域回发
    public class Browser
    {
        readonly Site site;
        readonly HttpClient client;
        public HttpResponseMessage Last;
        public CookieContainer Cookies = new CookieContainer();

        public Browser(Site site)
        {
            this.site = site;
            // Redirects are not followed, so tests can assert the 302 and its Location header; the
            // handler shares the public Cookies container so tests can read the auth cookie.
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(2) };
        }

        public string Get(string path)
        {
            // Blocks on the result; Last keeps the response for status and header checks.
            Last = client.GetAsync(site.BaseUrl + path).Result;
            return Last.Content.ReadAsStringAsync().Result;
        }

        public string Post(string path, IDictionary<string, string> fields)
        {
            Last = client.PostAsync(site.BaseUrl + path, new FormUrlEncodedContent(fields)).Result;
            return Last.Content.ReadAsStringAsync().Result;
        }

        // 页面的隐藏域(视图状态, 网格状态)加上 extra
        public static Dictionary<string, string> Form(string html, params string[] extra)
        {
            var fields = new Dictionary<string, string>();
            // Scrapes each hidden input and HTML-decodes its value; a repeated name keeps the last
            // value.
            foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                fields[name] = HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            // Extra arguments are name/value pairs and override scraped fields, e.g. a new
            // __VIEWSTATE.
            for (int i = 0; i < extra.Length; i += 2) fields[extra[i]] = extra[i + 1];
            return fields;
        }

        // 无刷新回调: 与 TwfGridView.js 一样连同表单提交
        public string Callback(string path, string html, string clientId, int page, string col, string expr, string dir)
        {
            // The _CALLBACK_ field names the grid's client id; the other fields give page index,
            // sort expression, sort column and direction.
            return Post(path, Form(html, "_CALLBACK_", clientId, "_PAGEINDEX_", page.ToString(), "_EXPRESS_", expr, "_ORDER_", col, "_DIRECT_", dir));
        }
    }
}
