/*
 * Shows client-side alerts and redirects from a control event by registering a script block
 * through ScriptManager, which works for full postbacks and for partial updates. The sender's type
 * and UniqueID key the registration, so each control registers at most one such script per
 * request.
 */
namespace General
{
    public class MesTips
    {
        //弹出式提示框
        public void Alert(object sender, string strTips)
        {
            // sender must be a Control, otherwise the cast throws.
            System.Web.UI.Control objControl = (System.Web.UI.Control)sender;
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(objControl, objControl.GetType(), objControl.UniqueID, "alert('" + strTips + "');", true);
        }


        public void AlertToUrl(object sender, string strTips, string strToUrl)
        {
            System.Web.UI.Control objControl = (System.Web.UI.Control)sender;
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(objControl, objControl.GetType(), objControl.UniqueID, "alert('" + strTips + "');location.href='" + strToUrl + "';", true);
        }


        public void ToUrl(object sender, string strToUrl)
        {
            System.Web.UI.Control objControl = (System.Web.UI.Control)sender;
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(objControl, objControl.GetType(), objControl.UniqueID, "location.href='" + strToUrl + "';", true);
        }


    }
}
