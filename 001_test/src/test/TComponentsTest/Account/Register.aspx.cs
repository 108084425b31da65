/*
 * Registers a new account through the RegisterUser control. On load it stores a return URL only if
 * the URL is a local path. After the user is created it signs them in and redirects to that URL,
 * or to the site root. IsLocalUrl is checked at both steps.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace TComponentsTest.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            // Runs on every request, postbacks included, so a missing or non-local ReturnUrl
            // resets the destination to empty.
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : String.Empty;
        }

        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url)) return false;
            url = url.TrimStart();
            if (url.StartsWith("~/")) url = url.Substring(1);
            // Rejects "//host" and backslash forms, which browsers may read as another host. For
            // example, "~/Home.aspx" becomes "/Home.aspx" and passes, but "//x.com" returns false.
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
            foreach (char c in url)
            {
                if (Char.IsControl(c)) return false;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Relative, out uri);
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            // A non-persistent cookie lasts only for the browser session.
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // An empty or non-local destination falls back to "~/", the application root.
            if (String.IsNullOrEmpty(continueUrl) || !IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
