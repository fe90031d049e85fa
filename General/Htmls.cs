/*
 * Generates one static page per DataTable row from a template file read as gb2312. Each {$Column}
 * placeholder is filled with that row's value, and the page is written as index.shtml inside a
 * folder named after the row's KeyName value under SavePath. The template is read once and copied
 * fresh for every row.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace General
{
    public class Htmls
    {
        //生成Table数据
        public void ContentHtml(DataTable dt, string KeyName, string TemplatePath, string SavePath)
        {
            int dtLength = dt.Columns.Count;
            string[] strArr = new string[dtLength];
            for (int k = 0; k < dtLength; k++)
            {
                // Column names drive the placeholders, so a token such as {$Title} is filled only
                // if the table has a Title column.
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
                    // Replace swaps every occurrence of the token; a DBNull cell becomes an empty
                    // string through ToString.
                    sbHtml.Replace(("{$" + currentStr + "}"), dt.Rows[i][currentStr].ToString());
                }
                //替换目录标记{$KeyName}，用KeyName的值生成Html
                string savepath = SavePath + dt.Rows[i][KeyName].ToString() + "/";
                //判断目录是否存在，不存在则新建
                if (!Directory.Exists(savepath))
                {
                    // SavePath must end with a separator, e.g. e:\out\ and key 12 give the folder
                    // e:\out\12/.
                    Directory.CreateDirectory(savepath);
                }
                //保存为Htm,htm文件名为e:\testhtml\viewart\xx\index.htm
                FileInfo myFile = new FileInfo(savepath + "index.shtml");
                // Create truncates an existing page, so each run rewrites it.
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

    }
}
