/*
 * Wraps file-system chores for a web application: removing and copying folder trees, measuring
 * folder size, reading one XML value, listing files into a DataTable and saving an uploaded file
 * after checks. The folder, listing and upload methods take site-relative paths that start with a
 * slash and resolve them through Server.MapPath of the current HttpContext, so they only work
 * during a request. GetDirSize and GetXmlNode use the path exactly as given. Every call is
 * independent and the class holds no state.
 */
using System;

namespace General
{
    public class FileDeal
    {
        /// <summary>
        /// Deletes a site-relative folder such as /Files/Old together with everything inside it; a
        /// folder that does not exist is ignored without error.
        /// </summary>
        public void DeleteDir(string strPath)
        {
            // Keeps the unmapped relative path, because each recursive call must receive a
            // relative path again and maps it itself.
            string strDirPath = strPath;
            // The tilde prefix makes MapPath resolve against the application root, so strPath is
            // expected to begin with a slash.
            strPath = System.Web.HttpContext.Current.Server.MapPath("~" + strPath);
            if (System.IO.Directory.Exists(strPath))  //如果存在这个文件夹删除之 
            {
                // Entries include both files and subfolders; files are deleted at once, and
                // anything else is recursed into by rebuilding its relative path, e.g. /Files/Old/
                // and Sub give /Files/Old/Sub.
                foreach (string d in System.IO.Directory.GetFileSystemEntries(strPath))
                {
                    if (System.IO.File.Exists(d))
                        System.IO.File.Delete(d);                      //直接删除其中的文件                        
                    else
                        DeleteDir(strDirPath.TrimEnd('/') + "/" + System.IO.Path.GetFileName(d));   //递归删除子文件夹 
                }
                // The recursive flag also removes any entry still present, so this one call always
                // finishes the folder.
                System.IO.Directory.Delete(strPath, true);                //删除已空文件夹
            }

        }

        /// <summary>
        /// Copies a site-relative folder tree onto another site-relative folder, replacing files
        /// that have the same name.
        /// </summary>
        public void CopyDir(string oldPath, string newPath)
        {
            oldPath = System.Web.HttpContext.Current.Server.MapPath("~" + oldPath);
            newPath = System.Web.HttpContext.Current.Server.MapPath("~" + newPath);
            // CreateDirectory does nothing when the folder already exists, so copying into an
            // existing folder merges the two trees.
            System.IO.Directory.CreateDirectory(newPath);                  //目标文件夹不存在则新建
            // Builds every subfolder before copying any file, so each copy has a target folder.
            // The source root is cut off and the leading separator trimmed, because Path.Combine
            // would treat a part that starts with a separator as rooted and drop newPath.
            foreach (string d in System.IO.Directory.GetDirectories(oldPath, "*", System.IO.SearchOption.AllDirectories))
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(newPath, d.Substring(oldPath.Length).TrimStart('/', '\\')));   //建立子文件夹
            // Copies files at every depth with overwrite set to true.
            foreach (string f in System.IO.Directory.GetFiles(oldPath, "*", System.IO.SearchOption.AllDirectories))
                System.IO.File.Copy(f, System.IO.Path.Combine(newPath, f.Substring(oldPath.Length).TrimStart('/', '\\')), true);   //复制文件
        }




        //获得某文件夹的大小
        public long GetDirSize(string strAbsolutePath)   //文件即目录的绝对路径
        {
            // Sums the byte length of every file beneath the folder, recursing into subfolders;
            // the result is in bytes, e.g. files of 1000 and 2048 bytes give 3048.
            System.IO.DirectoryInfo theFolder = new System.IO.DirectoryInfo(strAbsolutePath);
            long fullLength = 0;    //文件夹内数据总量

            foreach (System.IO.FileSystemInfo fsi in theFolder.GetFileSystemInfos())
            {
                // The Directory attribute bit tells folders from files; a folder adds its own
                // recursive total.
                if ((fsi.Attributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                {   //判断是否为文件夹 
                    fullLength += GetDirSize(fsi.FullName);  //为文件夹则返回文件夹的大小

                }
                else
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(fsi.FullName);
                    fullLength += fi.Length;
                }
            }
            return fullLength;
        }




        //获得Xml文件节点值
        public string GetXmlNode(string strPath, string strNodeName)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strPath);
            // strNodeName is an XPath such as configuration/SiteName; a missing node yields an
            // empty string instead of null.
            System.Xml.XmlNode Node = xmlDoc.SelectSingleNode(strNodeName);

            return Node == null ? "" : Node.InnerText;
        }


        //获得相对某目录下的文件列表
        public System.Data.DataTable GetFilesTB(string strDirPath, string strFileTypes)
        {
            // A missing folder is created, so an unknown folder gives an empty table rather than
            // an exception.
            string strPath = System.Web.HttpContext.Current.Server.MapPath("~" + strDirPath);
            if (!System.IO.Directory.Exists(strPath))
                System.IO.Directory.CreateDirectory(strPath);

            System.Data.DataTable dtResult = new System.Data.DataTable();//声明总体结果
            dtResult.Columns.Add("FileName");//文件名
            dtResult.Columns.Add("FileSize");//文件大小
            dtResult.Columns.Add("FileType");//文件类型
            dtResult.Columns.Add("FilePath");//文件物理路径
            dtResult.Columns.Add("FileUrl");//文件相对网站路径
            // Typed as DateTime so the view sorts by date rather than by text.
            dtResult.Columns.Add("FileCreated", typeof(DateTime));//文件创建日期

            string[] fileList = System.IO.Directory.GetFiles(strPath);//获得目录文件列表
            string fileName, fileType;
            foreach (string fileItem in fileList)
            {
                fileType = System.IO.Path.GetExtension(fileItem).ToLower();
                // strFileTypes lists lowercase extensions with dots, separated by pipes, e.g.
                // .jpg|.gif. The file's extension is lowered first, so .JPG matches .jpg, but a
                // list entry written as jpg or .JPG never matches.
                if (Array.IndexOf(strFileTypes.Split('|'), fileType) > -1)
                {
                    fileName = System.IO.Path.GetFileNameWithoutExtension(fileItem);//文件名

                    System.Data.DataRow dr = dtResult.NewRow();
                    dr["FileName"] = fileName;
                    // Whole kilobytes by integer division, e.g. 3000 bytes gives 2; files under
                    // 1024 bytes show 0.
                    dr["FileSize"] = new System.IO.FileInfo(fileItem).Length / 1024;
                    dr["FileType"] = fileType;
                    dr["FilePath"] = fileItem;
                    // strDirPath should end with a slash, since the name is appended directly,
                    // e.g. /Files/ and a.jpg give /Files/a.jpg.
                    dr["FileUrl"] = strDirPath + fileName + fileType;
                    dr["FileCreated"] = System.IO.File.GetCreationTime(fileItem);
                    dtResult.Rows.Add(dr);
                }
            }
            // The newest-first order applies only when the table is read through DefaultView or
            // bound; Rows keeps directory order.
            dtResult.DefaultView.Sort = " FileCreated desc ";//排序
            return dtResult;
        }


        //文件上传
        /// <summary>      
        /// 文件上传      
        /// </summary>      
        /// <param name="intMaxSize">允许上传的大小，单位：K</param>      
        /// <param name="strFileTypes">允许上传的类型例如传入：jpg|gif|bmp</param>      
        /// <param name="strSaveAsPath">保存的路径例如:Files/</param>      
        /// <param name="intFileNameMethods">文件名保存方式为0时保存名称为上传时名称，为1时以保存时年月日时分秒保存</param>      
        /// <returns>上传结果string数组,0:是否上传成功，1:结果提示信息</returns>      
        public string[] UpLoadFile(System.Web.UI.WebControls.FileUpload File_Upload, int intMaxSize, string strFileTypes, string strSaveAsPath, int intFileNameMethods)
        {

            // Index 0 holds true or false as text and index 1 holds the message; it starts as a
            // failure, so each early return sets only the message.
            string[] StrResult = new string[]{"false",""};
            // The site-relative folder must end with a slash, because the file name is appended
            // directly.
            strSaveAsPath = System.Web.HttpContext.Current.Server.MapPath("~" + strSaveAsPath);

            if (!File_Upload.HasFile)
            {
                StrResult[1] = "上传文件路径不正确。";
                return StrResult;
            }

            int intFileSize = File_Upload.PostedFile.ContentLength;
            string strFileType = System.IO.Path.GetExtension(File_Upload.FileName);
            // Allowed types are lowered and stripped of dots, so jpg|GIF and .jpg|.gif both work;
            // the uploaded extension is normalised the same way before comparing.
            string[] arrFileTypes = strFileTypes.ToLower().Replace(".", "").Split('|');

            if (Array.IndexOf(arrFileTypes, strFileType.TrimStart('.').ToLower()) < 0)
            {
                StrResult[1] = "上传文件格式不正确。";
                return StrResult;
            }

            // intMaxSize is in kilobytes, e.g. 200 allows up to 204800 bytes.
            if (intFileSize > (intMaxSize * 1024))
            {
                StrResult[1] = "上传文件过大。";
                return StrResult;
            }

            string strSaveAsName = File_Upload.FileName;
            // Method 0 keeps the client's file name; 1 names the file from the current date and
            // time down to hundredths of a second, plus the original extension. Any other value
            // also keeps the client's name.
            switch (intFileNameMethods)
            {
                case 0:
                    {
                        break;
                    }
                case 1:
                    {
                        strSaveAsName = System.DateTime.Now.ToString("yyyyMMddhhmmssff") + strFileType;
                        break;
                    }
            }

            string strSaveAsFile = strSaveAsPath + strSaveAsName;

            // An existing file is never overwritten; the upload is refused with a duplicate-name
            // message instead.
            if (System.IO.File.Exists(strSaveAsFile))
            {
                StrResult[1] = "文件名称重复。";
                return StrResult;
            }

            File_Upload.SaveAs(strSaveAsFile);
            StrResult[0] = "true";
            StrResult[1] = "上传成功。";

            return StrResult;
        }




        //根据后缀显示文件图标
        public string GetFileIco(string strFileType)
        {
            // Takes an extension including its dot and returns an icon file name; the comparison
            // is case-sensitive, so .DOC or .docx get unknown.gif.
            switch (strFileType)
            {
                case ".rar": strFileType = "rar.gif";
                    break;
                case ".doc": strFileType = "word.gif";
                    break;
                case ".ppt": strFileType = "ppt.gif";
                    break;
                case ".xls": strFileType = "xls.gif";
                    break;
                default: strFileType = "unknown.gif";
                    break;
            }
            return strFileType;
        }


        







    }
}
