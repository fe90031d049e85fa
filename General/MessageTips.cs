/*
 * Writes small script tags straight into the current HTTP response to alert, reload, redirect,
 * close the window or run given script. Each script lands wherever the response stream is when the
 * call is made.
 */
namespace General
{
    //消息提示处理
    public class MessageTips
    {
        //提示对话框
        public void Alert(string sMessage)
        {
            System.Web.HttpContext.Current.Response.Write("<script>alert('" + sMessage + "');</script>");
        }


        public void AlertAndRefresh(string sMessage)
        {
            // Assigning location.href to itself reloads the page with a plain request, so the form
            // is not posted again.
            System.Web.HttpContext.Current.Response.Write("<script>alert('" + sMessage + "');location.href=location.href</script>");
        }


        public void Refresh()
        {
            System.Web.HttpContext.Current.Response.Write("<script>location.href=location.href</script>");
        }


        //提示对话框，成功则跳转到指定页面
        public void AlertAndRedirect(string sMessage, string sURL)
        {
            System.Web.HttpContext.Current.Response.Write("<script>alert('" + sMessage + "');location.href='" + sURL + "'</script>");
        }

        //提示输出错误信息，并关闭当前窗口
        public void AlertAndClose(string sMessage)
        {
            System.Web.HttpContext.Current.Response.Write("<script>alert('" + sMessage + "');window.opener=null;window.close()</script>");
        }


        public void ExecJS(string sMessage)
        {
            // Wraps the given text in script tags unchanged, so it must already be valid
            // JavaScript.
            System.Web.HttpContext.Current.Response.Write("<script>" + sMessage + "</script>");
        }
    }
}
