/*
 * Hashes a string with MD5 through the ASP.NET forms-authentication helper and returns the digest
 * as a hexadecimal string.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace General
{
    public class Encryption
    {
        public string MD5(string PWDValue)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(PWDValue, "MD5");
        }
    }
}
