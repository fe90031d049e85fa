/*
 * Turns an HTML template holding {$CB_Content_...} and {$CB_List_...} tags into an .aspx page
 * saved beside it. GenerateAspx writes the page directives and opens a server script block.
 * SetContentText then appends field declarations and opens Page_Load, SetListText appends list
 * binding code to that method, and GenerateAspx closes it with DataBind. Both Set methods rewrite
 * the template through their ref argument, swapping each tag for an inline expression or a
 * Repeater, and the rewritten HTML becomes the page body. At run time the generated page calls
 * back into GetContentText once per content tag.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;
using DAL;

/// <summary>
/// TempEngine 的摘要说明
/// 根据模板生成aspx
/// </summary>
namespace General
{
    public class TempEngine
    {
        /// <summary>
        /// 生成aspx文件
        /// </summary>
        /// <param name="htmlPath">模板文件路径</param>
        public bool GenerateAspx(string htmlPath)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<%@ Page Language=\"C#\" %>");
            sb.AppendLine("<%@ Import Namespace=\"System.Collections\" %>");
            sb.AppendLine("<%@ Import Namespace=\"System.Configuration\" %>");
            sb.AppendLine("<%@ Import Namespace=\"System.Data\" %>");
            sb.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            sb.AppendLine("<script runat=\"server\">");
            string html = GetTemplateHtml(htmlPath); //模板条件替换
            // This must run before SetListText: it emits the opening of Page_Load, whose body
            // SetListText continues and the lines below close.
            SetContentText(ref html, sb);//替换资料
            SetListText(ref html, sb);//替换列表
            sb.AppendLine("this.DataBind();");
            sb.AppendLine("}");
            sb.AppendLine("</script>");
            sb.AppendLine(html);


            // The path must contain a '.': everything after the last one is replaced, so
            // pages/news.htm gives pages/news.aspx; with no dot LastIndexOf returns -1 and
            // Substring throws.
            string aspxPath = htmlPath.Substring(0, htmlPath.LastIndexOf('.')) + ".aspx";
            // false overwrites any existing page rather than appending to it.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(aspxPath, false, System.Text.Encoding.UTF8);
            writer.Write(sb.ToString());
            writer.Close();
            return true;
        }

        /// <summary>
        /// 读取模板html
        /// </summary>
        /// <param name="htmlPath">模板文件路径</param>
        public string GetTemplateHtml(string htmlPath)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(htmlPath, System.Text.Encoding.Default);
            string html = reader.ReadToEnd();
            reader.Close();
            return html;
        }

        /// <summary>
        /// 内容替换
        /// </summary>
        public void SetContentText(ref string html, StringBuilder sb)
        {
            // Matches tags such as {$CB_Content_Articles_ArticleID_5_Content_100}: table Articles,
            // key column ArticleID, record 5, text column Content, at most 100 characters. Parts
            // are split on underscores, so no name part can contain one.
            string pattern = @"\{\$CB_Content_(?<tbName>[^_]*?)_(?<idColumn>[^_]*?)_(?<id>[\d]*?)_(?<ctColumn>[^_]*?)_(?<length>[\d]*?)\}";
            MatchCollection mc = Regex.Matches(html, pattern, RegexOptions.IgnoreCase);

            for (int i = 0; i < mc.Count; i++)
            {
                // Declarations come first so they sit at class level in the script block, outside
                // Page_Load; var{i} here lines up with _i below because both walk mc in match
                // order.
                sb.AppendLine(string.Format("public string var{0};", i));
            }
            sb.AppendLine("protected void Page_Load(object sender, EventArgs e) {");
            sb.AppendLine("General.TempEngine engine = new General.TempEngine();");

            int _i = 0;
            int id = 0;
            int length = 0;
            foreach (Match mch in mc)
            {
                // A failed parse leaves 0, so an empty id part queries record 0 and an empty
                // length part means no truncation.
                int.TryParse(mch.Groups["id"].Value, out id);
                int.TryParse(mch.Groups["length"].Value, out length);
                sb.AppendLine(string.Format("var{0} = engine.GetContentText(\"{1}\", \"{2}\", {3}, \"{4}\", {5});", _i, mch.Groups["tbName"].Value.Trim(), mch.Groups["idColumn"].Value.Trim(), id, mch.Groups["ctColumn"].Value.Trim(), length));
                // Replace swaps every occurrence of this tag's text, so identical tags all show
                // the variable of the first one.
                html = html.Replace(mch.Groups[0].Value.Trim(), string.Format("<%=var{0}%>", _i++));
            }
        }

        /// <summary>
        /// 获取文本内容【CMSTemplate】的动态方法，其间包括调用数据库等动态方法
        /// </summary>
        /// <param name="tbName">表名</param>
        /// <param name="idColumn">主键列名</param>
        /// <param name="id">记录Id</param>
        /// <param name="ctColumn">要取的文本列名</param>
        /// <param name="length">长度，小于等于0则为不截取</param>
        public string GetContentText(string tbName, string idColumn, int id, string ctColumn, int length)
        {
            // Names are bracket-quoted and the id is an int, so ("Articles", "ArticleID", 5,
            // "Content") gives select [Content] from [Articles] where [ArticleID]=5.
            string strSql = string.Format("select {0} from {1} where {2}={3}", QuoteName(ctColumn), QuoteName(tbName), QuoteName(idColumn), id);
            // Convert.ToString gives an empty string for null (no row) and for DBNull, so a
            // missing record yields an empty result rather than an exception.
            String strContent = Convert.ToString(DAL.OleDbHelper.ExecuteScalar(DAL.OleDbHelper.ConnectionString1, CommandType.Text, strSql, null)).Trim();
            // Trimming happens before truncation: with length 100 a 250-character text returns its
            // first 100 characters, and a length of 0 or below returns the whole text.
            return length > 0 ? (strContent.Length > length ? strContent.Substring(0, length) : strContent) : strContent;
        }

        //给表名、列名加上方括号
        private static string QuoteName(string strName)
        {
            // Doubling ']' keeps a name from closing the brackets early: a]b becomes [a]]b], and
            // null becomes [].
            return "[" + (strName ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 列表替换
        /// </summary>
        public void SetListText(ref string html, StringBuilder sb)
        {

            // Matches {$CB_List_table_channel_type_rows_columns_paged_<!item!>_END$}; only table,
            // channel, rows and item are used below. The item HTML may span lines and holds
            // <#Field#> or <#Field_N#> markers.
            string pattern = @"\{\$CB_List_(?<tbName>[^_]*?)_(?<channelID>[\d]*?)_(?<typeID>[\d]*?)_(?<rows>[\d]*?)_(?<columns>[\d]*?)_(?<isPaged>[\d]*?)_\<!(?<item>[\s\S]*?)!\>_END\$\}";
            MatchCollection matches = Regex.Matches(html, pattern, RegexOptions.IgnoreCase);

            string item;
            string repeater;
            int matchesCount = matches.Count;
            for (int i = 0; i < matchesCount; i++)
            {
                string tbName = matches[i].Groups["tbName"].Value.Trim();
                // The table part is used as a BLL class name, and bll{i} and Repeater{i} carry the
                // match index so several lists on one page get distinct names.
                sb.AppendLine(string.Format("BLL.{0} bll{1} = new BLL.{2}();", tbName, i, tbName));
                // The rows part is written into the call as the record count, and the channel
                // becomes the where clause ChannelID=n.
                sb.AppendLine(string.Format("Repeater{0}.DataSource = bll{1}.GetDataTable({2}, null, \"ChannelID={3}\", null);", i, i, matches[i].Groups["rows"].Value.Trim(), matches[i].Groups["channelID"].Value.Trim()));

                item = matches[i].Groups["item"].Value.Trim();

                // Reassigning pattern does not disturb the outer loop, whose matches were already
                // collected.
                pattern = @"<#([\s\S]*?)#>";
                MatchCollection matchesItems = Regex.Matches(item, pattern, RegexOptions.IgnoreCase);
                foreach (Match matchItem in matchesItems)
                {
                    string strEval = matchItem.Groups[1].Value.Trim();

                    int idx = strEval.IndexOf('_');
                    // Only an underscore after the first character counts as a length suffix:
                    // Title_20 truncates, while _Title is taken whole as a field name.
                    if (idx > 0)
                    {
                        string fieldName = strEval.Substring(0, idx);
                        int fieldNameLength = 0;
                        // A non-numeric suffix parses as 0, so Title_x shows an empty string for
                        // any non-empty value.
                        int.TryParse(strEval.Substring(idx + 1), out fieldNameLength);
                        // For Title_20 this emits an Eval that shows the trimmed value cut to 20
                        // characters when it is longer, and the untrimmed value otherwise.
                        repeater = string.Format("<%# Eval(\"{0}\").ToString().Trim().Length > {1} ? Eval(\"{2}\").ToString().Trim().Substring(0, {3}) : Eval(\"{4}\") %>", fieldName, fieldNameLength, fieldName, fieldNameLength, fieldName);
                    }
                    else
                    {
                        string fieldName = strEval;
                        repeater = string.Format("<%# Eval(\"{0}\") %>", fieldName);
                    }


                    item = item.Replace(matchItem.Groups[0].Value.Trim(), repeater);
                }


                // Header and footer are empty, so the Repeater renders only the item, once per row
                // of the data source bound in Page_Load.
                repeater = string.Format("<asp:Repeater ID=\"Repeater{0}\" runat=\"server\"><HeaderTemplate></HeaderTemplate><ItemTemplate>{1}</ItemTemplate><FooterTemplate></FooterTemplate></asp:Repeater>", i, item);//替换生成的html


                html = html.Replace(matches[i].Groups[0].Value.Trim(), repeater);

            }
        }

    }
}
