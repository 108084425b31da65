/*
 * Exercises Test1.aspx, whose grid pages over 5000 rows at ten per page, through full page loads,
 * callback posts, a postback that carries a hand-built grid state, and the web resources the page
 * links.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace TComponentsTest.Tests
{
    // Test1.aspx 的 5000 行 DataTable 网格
    [Collection("site")]
    public class Test1PageTests
    {
        readonly Site site;

        public Test1PageTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void Test1_ShowsFirstPage_AndButton1Alerts()
        {
            var b = new Browser(site);
            var html = b.Get("Test1.aspx");
            Assert.Contains("<td>Name1</td>", html);
            Assert.Contains("<td>Name10</td>", html);
            // Only ten rows render, so Name11 must be absent.
            Assert.DoesNotContain("<td>Name11</td>", html);
            Assert.Contains("<每页 10 条 共 5000 条 当前第 1/500 页>", html);
            // The first render writes the initial state without zero padding and with no sort
            // direction.
            Assert.Contains("value=\"0,500,0000,0000~-1,,\"", html);

            html = b.Post("Test1.aspx", Browser.Form(html, "Button1", "刷新页面"));
            Assert.Contains("alert(\"页面已经刷新了\");", html);
            Assert.Contains("<td>Name1</td>", html);
        }

        [Fact]
        public void Callback_AnswersTheRequestedPage()
        {
            var b = new Browser(site);
            var html = b.Get("Test1.aspx");
            // Column "-1" means no sort; index 3 is the fourth page, rows Name31 to Name40.
            var answer = b.Callback("Test1.aspx", html, "TwfGridView1", 3, "-1", "", "");
            Assert.StartsWith("SUCCE0003,0500,0000,0000~-1,,asc~", answer);
            Assert.Contains("<td>Name31</td>", answer);
            Assert.Contains("<td>Name40</td>", answer);
            Assert.DoesNotContain("<td>Name41</td>", answer);
            Assert.Contains("当前第 4/500 页", answer);
            // A callback answers with a fragment, not a whole page.
            Assert.DoesNotContain("<html", answer);
        }

        [Fact]
        public void Callback_SortMarksTheHeader()
        {
            var b = new Browser(site);
            var html = b.Get("Test1.aspx");
            // Column 1 is Age; only the sorted header gets the asc or desc class and arrow, while
            // the others keep TwfGv_SortDef.
            var answer = b.Callback("Test1.aspx", html, "TwfGridView1", 0, "1", "", "asc");
            Assert.StartsWith("SUCCE0000,0500,0000,0000~1,,asc~", answer);
            Assert.Matches("class=\"TwfGv_SortAsc\"[^>]*>Age↑</a>", answer);
            Assert.Matches("class=\"TwfGv_SortDef\"[^>]*>Name</a>", answer);

            answer = b.Callback("Test1.aspx", html, "TwfGridView1", 0, "1", "", "desc");
            Assert.StartsWith("SUCCE0000,0500,0000,0000~1,,desc~", answer);
            Assert.Matches("class=\"TwfGv_SortDesc\"[^>]*>Age↓</a>", answer);
        }

        [Fact]
        public void Postback_KeepsPageAndSortFromTheHiddenState()
        {
            var b = new Browser(site);
            var html = b.Get("Test1.aspx");
            // A hand-written state asks for index 7 sorted on column 2 descending; the server must
            // honour it on a normal Button1 postback.
            html = b.Post("Test1.aspx", Browser.Form(html, "TwfGridView1_TWGSTATE_", "0007,0500,0000,0000~2,,desc", "Button1", "刷新页面"));
            Assert.Contains("<td>Name71</td>", html);
            Assert.Contains("当前第 8/500 页", html);
            Assert.Matches("class=\"TwfGv_SortDesc\"[^>]*>Address↓</a>", html);
            Assert.Contains("alert(\"页面已经刷新了\");", html);
        }

        [Fact]
        public void WebResources_AreServed()
        {
            var b = new Browser(site);
            var html = b.Get("Test1.aspx");
            var bodies = "";
            foreach (Match m in Regex.Matches(html, "/WebResource\\.axd\\?[^\"]*"))
            {
                // Links are HTML-escaped in the page, so &amp; is undone before requesting.
                var body = b.Get(m.Value.Substring(1).Replace("&amp;", "&"));
                Assert.Equal(200, (int)b.Last.StatusCode);
                // Each body is prefixed with its media type, so the asserts check both type and
                // content.
                bodies += b.Last.Content.Headers.ContentType.MediaType + "\n" + body;
            }
            Assert.Contains("text/css\n/* TwfGridView", bodies);
            Assert.Contains(".TwfGv_CurrNumBtn", bodies);
            Assert.Contains("jQuery v1.12.4", bodies);
            Assert.Contains("text/javascript\n/*\n * TwfGridView", bodies);
            Assert.Contains("function TwfGridView(clientId)", bodies);
        }
    }
}
