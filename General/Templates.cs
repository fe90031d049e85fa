/*
 * Prepares site templates and renders static pages. One method builds a page per DataTable row in
 * the same way as Htmls, and another copies a template folder and lists its .html files through
 * FileDeal. A regex helper gathers every match of a pattern into a pipe-joined string.
 * ReplaceRegexs uses that helper to find tags written as {$VCB_..._$ENDVCB}, strips the markers
 * and hands each tag to the list, content or configs handler according to its first
 * underscore-separated word.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using DAL;

namespace General
{
    public class Templates
    {

        //生成Table数据
        public void ContentHtml(DataTable dt, string KeyName, string TemplatePath, string SavePath)
        {
            int dtLength = dt.Columns.Count;
            string[] strArr = new string[dtLength];
            for (int k = 0; k < dtLength; k++)
            {
                strArr[k] = dt.Columns[k].ColumnName;
            }
            //得到HTML模板( e:\testhtml\template\test.tpl )
            StringBuilder sb = new StringBuilder();
            using (StreamReader READ = new StreamReader(TemplatePath, Encoding.GetEncoding("gb2312")))
            {
                string strLine;
                while ((strLine = READ.ReadLine()) != null)
                {
                    sb.AppendLine(strLine);
                }
                READ.Close();
            }
            //生成页数
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                StringBuilder sbHtml = new StringBuilder();
                sbHtml.Append(sb);
                foreach (string currentStr in strArr)
                {
                    // Every occurrence of the {$Column} token is replaced with the row's value.
                    sbHtml.Replace("{$" + currentStr + "}", dt.Rows[i][currentStr].ToString());
                }
                //替换目录标记{$KeyName}，用KeyName的值生成Html
                string savepath = SavePath + dt.Rows[i][KeyName].ToString() + "/";
                //判断目录是否存在，不存在则新建
                if (!Directory.Exists(savepath))
                {
                    Directory.CreateDirectory(savepath);
                }
                //保存为Htm,htm文件名为e:\testhtml\viewart\xx\index.htm
                FileInfo myFile = new FileInfo(savepath + "index.shtml");
                // Create truncates an existing index.shtml, so each run rewrites the page.
                using (FileStream oFileStream = myFile.Create())
                {
                    using (StreamWriter oSW = new StreamWriter(oFileStream, Encoding.GetEncoding("gb2312")))
                    {
                        oSW.WriteLine(sbHtml);
                        oSW.Flush();
                        oSW.Close();
                    }
                }
                //清空sbHtml
                sbHtml.Remove(0, sbHtml.Length - 1);
            }
        }



        //重设模板
        public void ReplaceTemplate(string oldPath, string newPath)
        {
            FileDeal fd=new FileDeal();
            // Both paths are site-relative, as FileDeal expects; the copy finishes before the
            // listing so that the new folder's files are found.
            fd.CopyDir(oldPath, newPath);
            // The filter keeps its dot because GetFilesTB compares lowercase extensions that
            // include the dot.
            DataTable dt = fd.GetFilesTB(newPath, ".html");
            int i=0;
            while (i < dt.Rows.Count)
            {
                i++;
            }
        }







        




        //匹配获得正则表达式匹配的字符串
        public string getRegexString(string strContent, string strRegex)
        {
            // Matching ignores case; the whole text of each match (group 0) is joined with pipes.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex, RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match mc = re.Match(strContent);
            // When nothing matches, the failed match's value is empty, so the result is an empty
            // string.
            string strResult = mc.Groups["0"].Value;
            for (mc = mc.NextMatch(); mc.Success; mc = mc.NextMatch())
            {
                strResult += "|" + mc.Groups["0"].Value;
            }
            return strResult;
        }
                    

        

        //替换模板
        public string ReplaceRegexs(string straspx, string strRegex)
        {
          // The lazy [\s\S]*? spans line breaks and stops at the first _$ENDVCB, so neighbouring
          // tags come back as separate matches.
          string strResult=getRegexString(straspx, @"{\$VCB_[\s\S]*?_\$ENDVCB}");
          // RemoveEmptyEntries makes an empty result run no iterations.
          foreach(string str in strResult.Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries))

            {
                string VCBtags="";
                // Dropping 6 leading characters removes {$VCB_, and 15 in total also removes the
                // 9-character _$ENDVCB}, e.g. {$VCB_list_news_10_$ENDVCB} gives list_news_10.
                VCBtags = str.Substring(6, str.Length - 15);
                // The first word is lowered, so LIST and list both reach ListReplace; unknown
                // words are skipped.
                switch (VCBtags.Split('_')[0].ToLower ())
                {
                    case "list":
                        ListReplace(VCBtags);
                        break;
                    case "content":
                        ContentReplace();
                        break;
                    case "configs":
                        ConfigsReplace();
                        break;
                }
            }
           

          return straspx;
        }










        //替换列表
        public void ListReplace(string strTags)
        {
            // Splits the tag body on underscores, e.g. list_news_10 into list, news and 10.
            string[] strParam = strTags.Split('_');//分割取得标记参数
        }

        //替换内容
        public void ContentReplace()
        {

        }

        //替换配置
        public void ConfigsReplace()
        {
           
        }
    }
}
