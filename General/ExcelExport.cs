/*
 * Declares an empty public class in the General namespace, with no members.
 */
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace General
{
    public class ExcelExport
    {
    }

 
    
}
