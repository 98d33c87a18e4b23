/*
 * Sets every validator on the current page to one tip CSS class and registers a script that moves
 * each validation message beside its field. Set ValStyle before calling SetValidator, since the
 * class is copied onto the validators when it runs.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Winsteps.Validator
{
    public class WinVal
    {
        //提示框的样式，及把验证信息移到所验证字段旁边的脚本
        private const string TipScript = @"<style type=""text/css"">
.rightpoptip, .toppoptip, .buttompoptip { position: absolute; padding: 2px 6px; border: 1px solid #f60; background: #fff8e8; font-size: 12px; white-space: nowrap; }
</style>
<script type=""text/javascript"">
(function ()
{
    var update = window.ValidatorUpdateDisplay;
    window.ValidatorUpdateDisplay = function (v)
    {
        update.apply(this, arguments);
        var field = document.getElementById(v.controltovalidate);
        if (!field)
        {
            return;
        }
        var r = field.getBoundingClientRect();
        var left = r.right + 4, top = r.top;
        if (v.className == 'toppoptip')
        {
            left = r.left;
            top = r.top - v.offsetHeight - 4;
        }
        else if (v.className == 'buttompoptip')
        {
            left = r.left;
            top = r.bottom + 4;
        }
        v.style.left = left + window.pageXOffset + 'px';
        v.style.top = top + window.pageYOffset + 'px';
    };
})();
</script>
";

        /// <summary>
        /// The client script places tips above the field for "toppoptip" and below for
        /// "buttompoptip". Any other class places the tip 4px to the right.
        /// </summary>
        private string valStyle = "rightpoptip";

        public string ValStyle
        {
            get { return valStyle; }
            set { valStyle = value; }
        }

        public void SetValidator()
        {
            // The cast throws unless the current handler is a Page.
            Page page = (Page)HttpContext.Current.Handler;
            foreach (BaseValidator validator in page.Validators)
            {
                validator.CssClass = valStyle;
            }
            // The type and key pair registers the block once per page, even across repeated calls.
            // The false argument is needed because TipScript already holds its own style and
            // script tags.
            page.ClientScript.RegisterStartupScript(typeof(WinVal), "WinVal", TipScript, false);
        }
    }
}
