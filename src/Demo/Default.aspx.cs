/*
 * Three Web Forms pages share one form of name, email and a third text box. On first load each
 * creates a WinVal, optionally sets its ValStyle, calls SetValidator, and adds client-side focus
 * and blur handlers that swap the boxes' CSS classes. On submit each checks Page.IsValid and calls
 * StringUtil.JAlertToRedirect, which writes a script that shows an alert, reloads the same path
 * and then ends the response. The master page's load handler does nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Winsteps.Validator;

namespace WinValidatorTest
{
    public class Main : System.Web.UI.MasterPage
    {
        protected HtmlForm form1;
        protected ContentPlaceHolder ContentPlaceHolder1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

    public class TopTest : System.Web.UI.Page
    {
        protected Panel panMain;
        protected TextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtQQ;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks skip it, so SetValidator is not
            // called again then.
            if (!Page.IsPostBack)
            {
                WinVal winVal = new WinVal();
                // ValStyle is set before SetValidator is called; Default skips this assignment and
                // ButtomTest uses a different value.
                winVal.ValStyle = "toppoptip";
                winVal.SetValidator();
                // The handlers set the element's className in the browser, so these class names
                // must match the stylesheet names exactly as spelled.
                txtName.Attributes.Add("onblur", "this.className='inputblur'");
                txtName.Attributes.Add("onfocus", "this.className='inputfoucs'");
                txtEmail.Attributes.Add("onblur", "this.className='inputblur'");
                txtEmail.Attributes.Add("onfocus", "this.className='inputfoucs'");
                txtQQ.Attributes.Add("onblur", "this.className='inputblur'");
                txtQQ.Attributes.Add("onfocus", "this.className='inputfoucs'");
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            // LocalPath drops the query string, so /Default.aspx?x=1 redirects back to
            // /Default.aspx.
            string url = Request.Url.LocalPath;
            //判断输入值
            if (!Page.IsValid)//模拟URL直接提交如何
            {
                // Both branches redirect to the same path and differ only in the alert text;
                // JAlertToRedirect ends the response, so nothing after it runs.
                StringUtil.JAlertToRedirect("非法提交！", url);
            }
            else
            {
                StringUtil.JAlertToRedirect("感谢您的测试！", url);
            }
        }
    }

    public class StringUtil
    {
        /// <summary>
        /// The message and the URL are each passed through JsEscape before being placed inside
        /// single-quoted JavaScript strings in the emitted script block.
        /// </summary>
        public static void JAlertToRedirect(String msg, string url)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script type=\"text/javascript\">\n");
            sb.Append("alert('" + JsEscape(msg) + "');\n");
            sb.Append("location.href='" + JsEscape(url) + "';\n");
            sb.Append("</script>\n");

            HttpContext.Current.Response.Write(sb.ToString());
            // Response.End stops the request by raising ThreadAbortException, so a catch-all
            // around the caller would catch it and let processing continue.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// A null value becomes an empty string. The backslash is replaced first so that
        /// backslashes added by later escapes are not doubled again. For example, it's becomes
        /// it\'s. The &lt; and &gt; characters become \x3c and \x3e so that a value cannot close
        /// the script tag.
        /// </summary>
        private static string JsEscape(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3c").Replace(">", "\\x3e");
        }
    }
    /// <summary>
    /// Same form and flow as TopTest, but ValStyle is never assigned, so WinVal keeps whatever
    /// value it starts with.
    /// </summary>
    public class Default : System.Web.UI.Page
    {
        protected Panel panMain;
        protected TextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtQQ;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                WinVal winVal = new WinVal();
                winVal.SetValidator();
                txtName.Attributes.Add("onblur", "this.className='inputblur'");
                txtName.Attributes.Add("onfocus", "this.className='inputfoucs'");
                txtEmail.Attributes.Add("onblur", "this.className='inputblur'");
                txtEmail.Attributes.Add("onfocus", "this.className='inputfoucs'");
                txtQQ.Attributes.Add("onblur", "this.className='inputblur'");
                txtQQ.Attributes.Add("onfocus", "this.className='inputfoucs'");
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            // As in TopTest, the redirect goes to the page's own path without its query string.
            string url = Request.Url.LocalPath;
            //判断输入值
            if (!Page.IsValid)//模拟URL直接提交如何
            {
                StringUtil.JAlertToRedirect("非法提交！", url);
            }
            else
            {
                StringUtil.JAlertToRedirect("感谢您的测试！", url);
            }

        }
    }

    /// <summary>
    /// Same form and flow as TopTest, with ValStyle set to a different style name.
    /// </summary>
    public class ButtomTest : System.Web.UI.Page
    {
        protected Panel panMain;
        protected TextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtQQ;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                WinVal winVal = new WinVal();
                // This is the only difference from TopTest's load logic: ValStyle is set to this
                // value before SetValidator is called.
                winVal.ValStyle = "buttompoptip";
                winVal.SetValidator();
                txtName.Attributes.Add("onblur", "this.className='inputblur'");
                txtName.Attributes.Add("onfocus", "this.className='inputfoucs'");
                txtEmail.Attributes.Add("onblur", "this.className='inputblur'");
                txtEmail.Attributes.Add("onfocus", "this.className='inputfoucs'");
                txtQQ.Attributes.Add("onblur", "this.className='inputblur'");
                txtQQ.Attributes.Add("onfocus", "this.className='inputfoucs'");
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            // Whether the page is valid or not, the browser shows an alert and then reloads this
            // same path.
            string url = Request.Url.LocalPath;
            //判断输入值
            if (!Page.IsValid)//模拟URL直接提交如何
            {
                StringUtil.JAlertToRedirect("非法提交！", url);
            }
            else
            {
                StringUtil.JAlertToRedirect("感谢您的测试！", url);
            }

        }
    }
}
