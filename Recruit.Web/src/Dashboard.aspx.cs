/*
 * Code-behind for a page declaring a form and two hyperlinks as fields; loading the page runs no
 * code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Recruit.Web
{
    public class _Default : Page
    {
        protected HtmlForm form1;

        protected HyperLink LinkOne;

        protected HyperLink LinkTwo;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
