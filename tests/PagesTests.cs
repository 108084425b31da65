/*
 * Drives pages of the running site through the shared Site fixture and the Browser client. Grid
 * pages are fetched, paged by a callback post and then by a full postback that carries the grid
 * state back, and the account pages are run through register, login and change-password flows.
 * Each test starts its own Browser, so cookies do not leak between tests, while the one server
 * process is shared by the "site" collection.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace TComponentsTest.Tests
{
    // WebForm1 (视图状态关闭) 与 Test.aspx 中的用户控件 (AjaxViewState)
    [Collection("site")]
    public class PagesTests
    {
        readonly Site site;

        public PagesTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void WebForm1_ViewStateOff_PagesByCallbackAndByPostback()
        {
            var b = new Browser(site);
            var html = b.Get("WebForm1.aspx");
            Assert.Contains("当前第 1/100 页", html);
            Assert.Contains("<td>Name10</td>", html);

            // Page indexes are zero-based: index 42 is shown as page 43 and, at ten rows per page,
            // includes Name421.
            var answer = b.Callback("WebForm1.aspx", html, "TwfGridView1", 42, "-1", "", "");
            // The answer opens with SUCCE followed by the four-digit page index and page count.
            Assert.StartsWith("SUCCE0042,0100,", answer);
            Assert.Contains("<td>Name421</td>", answer);

            // With view state off, the hidden grid state field alone carries the page to the
            // server on a plain postback.
            html = b.Post("WebForm1.aspx", Browser.Form(html, "TwfGridView1_TWGSTATE_", "0042,0100,0000,0000~-1,,asc"));
            Assert.Contains("<td>Name421</td>", html);
            Assert.Contains("当前第 43/100 页", html);
        }

        [Fact]
        public void UserControlGrid_CallbackCarriesViewState_AndPostbackKeepsPage()
        {
            var b = new Browser(site);
            var html = b.Get("Test.aspx");
            Assert.Contains("当前第 1/200 页", html);
            // The grid inside the user control takes the control's prefix in its client id, and
            // the page script sets allVsKeep so that callbacks return view state.
            Assert.Contains("new TwfGridView(\"WebUserControl11_TwfGridView1\")", html);
            Assert.Contains("WebUserControl11_TwfGridView1_TWFOBJ_.allVsKeep=true;", html);

            var answer = b.Callback("Test.aspx", html, "WebUserControl11_TwfGridView1", 4, "-1", "", "");
            Assert.StartsWith("SUCCE0004,0200,", answer);
            Assert.Contains("<td>Name41</td>", answer);
            // Split on '~': parts 0 and 1 are the grid state (with SUCCE still on part 0), part 2
            // is the new view state and part 3 is the event validation value, which may be empty.
            var parts = answer.Split('~');
            var viewState = parts[2];
            Assert.NotEqual("", viewState);
            // The callback must produce fresh view state, not echo the page's own.
            Assert.NotEqual(Browser.Form(html)["__VIEWSTATE"], viewState);

            // 与 TwfGridView.js 一样写回视图状态、校验值和网格状态, 再整页回发
            html = b.Post("Test.aspx", Browser.Form(html, "__VIEWSTATE", viewState,
                "__EVENTVALIDATION", parts[3] != "" ? parts[3] : Browser.Form(html)["__EVENTVALIDATION"],
                "WebUserControl11_TwfGridView1_TWGSTATE_", parts[0].Substring(5) + "~" + parts[1],
                "WebUserControl11$Button1", "刷新页面"));
            // Index 4, shown as 5/200, survives the postback through Button1, which also triggers
            // the refresh alert.
            Assert.Contains("<td>Name41</td>", html);
            Assert.Contains("当前第 5/200 页", html);
            Assert.Contains("alert(\"页面已经刷新了\");", html);
        }
    }

    // 注册, 登录, 更改密码 (Mono 的 SqliteMembershipProvider)
    [Collection("site")]
    public class AccountTests
    {
        readonly Site site;

        public AccountTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Finds the full posted name of a control whose name ends in "$" plus the suffix, since
        /// controls nested in the wizard or change-password templates carry container prefixes;
        /// returns an empty string when nothing matches.
        /// </summary>
        static string Field(string html, string suffix)
        {
            return Regex.Match(html, "name=\"([^\"]*\\$" + Regex.Escape(suffix) + ")\"").Groups[1].Value;
        }

        /// <summary>
        /// Registers a user through the CreateUserWizard and returns the redirect target; a 302 is
        /// required, so a rerendered form with errors fails here.
        /// </summary>
        string Register(Browser b, string user, string returnUrl)
        {
            var path = "Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl);
            var html = b.Get(path);
            b.Post(path, Browser.Form(html, Field(html, "UserName"), user, Field(html, "Password"), "Passw0rd!",
                Field(html, "ConfirmPassword"), "Passw0rd!", Field(html, "Email"), user + "@example.com",
                Field(html, "StepNextButtonButton"), "Create User"));
            Assert.Equal(302, (int)b.Last.StatusCode);
            return b.Last.Headers.Location.OriginalString;
        }

        static string NewUser()
        {
            // A short random name, "u" plus ten hex digits, so repeated runs against the same
            // membership store do not collide.
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        [Fact]
        public void Register_SignsIn_AndRedirectsOnlyToLocalReturnUrl()
        {
            var b = new Browser(site);
            // A local ReturnUrl is followed as given after registering.
            Assert.Equal("/Test1.aspx", Register(b, NewUser(), "/Test1.aspx"));
            // 表单认证 Cookie (Mono 默认名 .MONOAUTH)
            Assert.Contains(".MONOAUTH=", b.Cookies.GetCookieHeader(new Uri(site.BaseUrl)));
            // Reaching ChangePassword with a 200 shows the new user is already signed in.
            b.Get("Account/ChangePassword.aspx");
            Assert.Equal(200, (int)b.Last.StatusCode);

            // A protocol-relative ReturnUrl naming another host is replaced by the site root.
            Assert.Equal("/", Register(new Browser(site), NewUser(), "//example.com/"));
        }

        [Fact]
        public void Login_CarriesReturnUrl_RefusesWrongPassword_AndChangesPassword()
        {
            var user = NewUser();
            Register(new Browser(site), user, "/Test1.aspx");

            var b = new Browser(site);
            b.Get("Account/ChangePassword.aspx");
            Assert.Equal(302, (int)b.Last.StatusCode);
            // Substring(1) drops the leading slash because BaseUrl already ends in one.
            var login = b.Last.Headers.Location.OriginalString.Substring(1);
            var html = b.Get(login);
            // The login page passes its ReturnUrl on to the register link.
            Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx\"", html);

            html = b.Post(login, Browser.Form(html, "LoginUser$UserName", user, "LoginUser$Password", "wrong!pass", "LoginUser$LoginButton", "Log In"));
            Assert.Equal(200, (int)b.Last.StatusCode);
            Assert.Contains("Your login attempt was not successful. Please try again.", html);

            b.Post(login, Browser.Form(html, "LoginUser$UserName", user, "LoginUser$Password", "Passw0rd!", "LoginUser$LoginButton", "Log In"));
            Assert.Equal(302, (int)b.Last.StatusCode);
            Assert.Equal("/Account/ChangePassword.aspx", b.Last.Headers.Location.OriginalString);

            html = b.Get("Account/ChangePassword.aspx");
            html = b.Post("Account/ChangePassword.aspx", Browser.Form(html, Field(html, "CurrentPassword"), "Passw0rd!",
                Field(html, "NewPassword"), "N3wPassw0rd!", Field(html, "ConfirmNewPassword"), "N3wPassw0rd!",
                Field(html, "ChangePasswordPushButton"), "Change Password"));
            // Mono 的 ChangePassword 成功后显示完成视图, 其 Continue 按钮转到 ChangePasswordSuccess
            Assert.Contains("Change Password Complete", html);
            // The Continue button lives on the completion view, so the form is rebuilt from that
            // response.
            b.Post("Account/ChangePassword.aspx", Browser.Form(html, Field(html, "ContinuePushButton"), "Continue"));
            Assert.Equal(302, (int)b.Last.StatusCode);
            Assert.EndsWith("/Account/ChangePasswordSuccess.aspx", b.Last.Headers.Location.OriginalString);

            // A fresh Browser has no auth cookie, so a 302 here proves the new password itself
            // works.
            var again = new Browser(site);
            html = again.Get("Account/Login.aspx");
            again.Post("Account/Login.aspx", Browser.Form(html, "LoginUser$UserName", user, "LoginUser$Password", "N3wPassw0rd!", "LoginUser$LoginButton", "Log In"));
            Assert.Equal(302, (int)again.Last.StatusCode);
        }
    }
}
