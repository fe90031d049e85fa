/*
 * Builds an indented category list for a channel and binds it to a drop-down. TreeBind loads the
 * channel's type rows once and walks the top-level ones, those with FatherID 0. After each of
 * these it calls AddChild, which recursively appends the children of the last row added. The
 * result is in depth-first order, with prefixes showing the nesting.
 */
using System;

namespace General
{
    public class Trees
    {
        //得树类型列表，生成前台下拉列表，用于条件筛选
        public void dropTypesBind(System.Web.UI.WebControls.DropDownList dropTypes,int intChannelID,int intDepth)
        {
            // TypeID becomes each item's value and the indented TypeName its text; the
            // blank-valued prompt is inserted after DataBind so that binding does not drop it.
            dropTypes.DataSource = TreeBind(intChannelID, intDepth);
            dropTypes.DataTextField = "TypeName";
            dropTypes.DataValueField = "TypeID";
            dropTypes.DataBind();
            dropTypes.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择分类…", ""));
        }


        //得到栏目树列表
        public System.Data.DataTable TreeBind(int channelID,int intDepth)
        {
            DAL.Types webTypes = new DAL.Types();
            // channelID is an int, so the filter text is always a number.
            System.Data.DataTable dt = webTypes.GetDataTable(0, "TypeID, TypeName, FatherID", "ChannelID=" + channelID, null);
            System.Data.DataTable dtResult = new System.Data.DataTable();//声明总体结果
            dtResult.Columns.Add("TypeID",typeof(int));
            dtResult.Columns.Add("TypeName",typeof(string));

            System.Data.DataView dv = dt.DefaultView;
            dv.RowFilter = "FatherID=0";//只找第1级

            int intNowDepth = 1;
            
            //遍历第一级
            foreach (System.Data.DataRowView drv in dv)
            {
                System.Data.DataRow dr = dtResult.NewRow();//声明待插入结果的一行数据
                dr["TypeID"] = drv["TypeID"];
                dr["TypeName"] = "├◎" + drv["TypeName"];
                dtResult.Rows.Add(dr);//插入数据行
                // AddChild takes the parent as the last row of dtResult, so it must run right
                // after that row is added.
                AddChild(dtResult, dt, intDepth, intNowDepth);
            }
            return dtResult;
        }

        /// <summary>
        /// 采用递归算法，遍历树状目录
        /// </summary>
        /// <param name="dtResult">声明总体结果</param>
        /// <param name="dtTrees">整体数据源</param>
        /// <param name="intDepth">遍历深度</param>
        /// <param name="intNowDepth">当前深度</param>
        private void AddChild(System.Data.DataTable dtResult, System.Data.DataTable dtTrees,int intDepth, int intNowDepth)
        {
            intNowDepth++;//深度加1
            System.Data.DataView dv = dtTrees.DefaultView;
            System.Data.DataRow drTemp = dtResult.Rows[dtResult.Rows.Count - 1];//得最后插入的一行数据
            dv.RowFilter = "FatherID=" + drTemp["TypeID"];//只找子树
            // intDepth of 0 or less means no limit; otherwise rows deeper than intDepth are
            // skipped. For example, intDepth 1 keeps only top-level rows, because the first
            // AddChild call already sees depth 2.
            if ((intDepth>0)&&(intDepth < intNowDepth)) return;

            foreach (System.Data.DataRowView drv in dv)
            {
                System.Data.DataRow dr = dtResult.NewRow();//声明待插入结果的一行数据
                dr["TypeID"] = drv["TypeID"];
                string strFatherName = drTemp["TypeName"].ToString();
                // The prefix is the parent's name up to and including ◎, with │ added in front, so
                // a child of ├◎News gets │├◎ and a grandchild gets ││├◎.
                string fuhao = strFatherName.Substring(0, strFatherName.IndexOf("◎") + 1);
                fuhao = "│" + fuhao;
                dr["TypeName"] = fuhao + drv["TypeName"];
                dtResult.Rows.Add(dr);
                // Recurses at once, so the new row's own children follow it before its next
                // sibling.
                AddChild(dtResult, dtTrees, intDepth, intNowDepth);
            }
        }



    }
}
