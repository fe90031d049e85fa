/*
 * Drives General's request-bound helpers through TestRequest and TestPage, which run a web request
 * whose response and site root the test can inspect afterwards. Captcha, message and upload tests
 * run inside a page and read the bytes sent back. File, template and config tests lay out files
 * under TestRequest.Root and call the helpers with site-relative paths. The login-log test issues
 * requests with different proxy headers and reads the stored record after each call.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The General helpers that run inside a request, and the admin login record.
    /// </summary>
    public class RequestTests : TestDb
    {
        [Fact]
        public void CreateCheckCodeImg_WritesAJpegToThePage()
        {
            var request = new TestRequest();
            string type = null;
            // The content type is read inside the page callback, while the response is still live.
            TestPage.Run(request, page => { new General.CheckCode().CreateCheckCodeImg(page, "AB23"); type = page.Response.ContentType; });
            Assert.Equal("image/jpeg", type);
            // The body starts with the JPEG start-of-image marker bytes, so an encoded image was
            // written rather than text.
            Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, request.Sent.Take(3).ToArray());
            // The image size helpers are pinned to the sizes for a four-character code.
            Assert.Equal(52, General.CheckCode.GetImageWidth(4));
            Assert.Equal(21, General.CheckCode.GetImageHeight());
        }

        [Fact]
        public void MessageTips_WriteTheirScriptsToTheResponse()
        {
            var request = new TestRequest();
            // Start creates the current context that MessageTips writes into; Flush pushes the
            // buffered scripts into SentText.
            var context = request.Start();
            var tips = new General.MessageTips();
            tips.Alert("a1");
            tips.AlertAndRefresh("a2");
            tips.Refresh();
            tips.AlertAndRedirect("a3", "next.aspx");
            tips.AlertAndClose("a4");
            tips.ExecJS("go()");
            context.Response.Flush();
            // Each call writes one script element, in call order, with nothing between them.
            Assert.Equal("<script>alert('a1');</script><script>alert('a2');location.href=location.href</script>"
                + "<script>location.href=location.href</script><script>alert('a3');location.href='next.aspx'</script>"
                + "<script>alert('a4');window.opener=null;window.close()</script><script>go()</script>", request.SentText);
        }

        [Fact]
        public void MesTips_RegisterTheirScriptBlocksOnThePage()
        {
            var tips = new General.MesTips();
            // Each run uses a fresh request and page, so the registered block is looked for only
            // in that page's rendered output.
            Assert.Contains("alert('t1');", TestPage.Run(new TestRequest(), page => tips.Alert(page.Button, "t1")).SentText);
            Assert.Contains("alert('t2');location.href='u2';", TestPage.Run(new TestRequest(), page => tips.AlertToUrl(page.Button, "t2", "u2")).SentText);
            Assert.Contains("location.href='u3';", TestPage.Run(new TestRequest(), page => tips.ToUrl(page.Button, "u3")).SentText);
        }

        /// <summary>
        /// Maps a site-relative path onto the folder under TestRequest.Root, which is where the
        /// helpers resolve such paths.
        /// </summary>
        static string Site(string path)
        {
            return Path.Combine(TestRequest.Root, path.TrimStart('/'));
        }

        static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Site(path)));
            File.WriteAllText(Site(path), text);
        }

        [Fact]
        public void FileDeal_DeletesCopiesMeasuresAndListsFolders()
        {
            // Starting a request gives FileDeal the context it uses to map site paths.
            new TestRequest().Start();
            var files = new General.FileDeal();
            Write("/fd/a/index.html", "12345");
            Write("/fd/a/style.css", "123");
            Write("/fd/a/sub/page.html", "1234567");

            files.CopyDir("/fd/a", "/fd/b");
            Assert.Equal("1234567", File.ReadAllText(Site("/fd/b/sub/page.html")));
            // 15 is the sum of the three copied files, 5 + 3 + 7 bytes, so the size counts
            // subfolders too.
            Assert.Equal(15, files.GetDirSize(Site("/fd/b")));

            // Only index.html matches: style.css fails the extension list and sub/page.html lies
            // in a subfolder. FileName is the name without its extension, and FileUrl is the site
            // path.
            var table = files.GetFilesTB("/fd/b/", ".html|.htm");
            Assert.Equal("index", table.Rows.Cast<System.Data.DataRow>().Single()["FileName"]);
            Assert.Equal("/fd/b/index.html", table.Rows[0]["FileUrl"]);

            // Deleting the copy must leave the source tree intact.
            files.DeleteDir("/fd/b");
            Assert.False(Directory.Exists(Site("/fd/b")));
            Assert.True(File.Exists(Site("/fd/a/sub/page.html")));

            Write("/fd/x.xml", "<root><name>n1</name></root>");
            Assert.Equal("n1", files.GetXmlNode(Site("/fd/x.xml"), "root/name"));
            // Icons are chosen by extension, with unknown.gif for any extension that is not
            // mapped.
            Assert.Equal("rar.gif", files.GetFileIco(".rar"));
            Assert.Equal("word.gif", files.GetFileIco(".doc"));
            Assert.Equal("unknown.gif", files.GetFileIco(".exe"));
        }

        // A multipart POST of one file (none when fileName is null) to a page whose Load uploads it.
        static string[] Upload(string fileName, int size, int maxK, string types)
        {
            const string b = "----boundary";
            // The body always has an empty __EVENTTARGET field. The file part is added only for a
            // non-null name and holds size copies of x, so its length is exact.
            var body = new StringBuilder("--" + b + "\r\nContent-Disposition: form-data; name=\"__EVENTTARGET\"\r\n\r\n\r\n");
            if (fileName != null)
                body.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"Upload\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n" + new string('x', size) + "\r\n");
            body.Append("--" + b + "--\r\n");
            string[] result = null;
            TestPage.Run(new TestRequest().Post("multipart/form-data; boundary=" + b, Encoding.ASCII.GetBytes(body.ToString())),
                page => result = new General.FileDeal().UpLoadFile(page.Upload, maxK, types, "/Files/", 0));
            return result;
        }

        [Fact]
        public void UpLoadFile_SavesThePostedFileOrSaysWhyNot()
        {
            // /Files must exist before the first upload.
            Directory.CreateDirectory(Site("/Files"));
            Assert.Equal(new[] { "true", "上传成功。" }, Upload("up.txt", 100, 1, ".txt|.jpg"));
            Assert.Equal(100, new FileInfo(Site("/Files/up.txt")).Length);
            // Upper-case names, and type lists without dots, are accepted too.
            Assert.Equal(new[] { "true", "上传成功。" }, Upload("UP2.TXT", 100, 1, "txt|jpg"));

            // The steps below depend on those above. up.txt already exists, so a second upload of
            // it is refused. No file part, a type not in the list, and 1025 bytes against a limit
            // of 1 each give their own message, whereas 100 bytes passed.
            Assert.Equal(new[] { "false", "文件名称重复。" }, Upload("up.txt", 100, 1, ".txt"));
            Assert.Equal(new[] { "false", "上传文件路径不正确。" }, Upload(null, 0, 1, ".txt"));
            Assert.Equal(new[] { "false", "上传文件格式不正确。" }, Upload("up.exe", 100, 1, ".txt"));
            Assert.Equal(new[] { "false", "上传文件过大。" }, Upload("big.txt", 1025, 1, ".txt"));
            // A refused file is not saved.
            Assert.False(File.Exists(Site("/Files/big.txt")));
        }

        [Fact]
        public void ReplaceTemplate_CopiesTheTemplateFolder()
        {
            new TestRequest().Start();
            Write("/Templates/old/index.html", "<html/>");
            Write("/Templates/old/css/site.css", "body{}");
            // The whole folder tree is copied, including the css subfolder.
            new General.Templates().ReplaceTemplate("/Templates/old", "/Templates/new");
            Assert.Equal("<html/>", File.ReadAllText(Site("/Templates/new/index.html")));
            Assert.True(File.Exists(Site("/Templates/new/css/site.css")));
        }

        [Fact]
        public void Xmls_ReadAndUpdateTheSiteConfigs()
        {
            new TestRequest().Start();
            string configs = Site("/Admins/Configs");
            Directory.CreateDirectory(configs);
            // Copies the configs that ship with the test build into the site, so the helpers read
            // real files.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Admins", "Configs")))
                File.Copy(file, Path.Combine(configs, Path.GetFileName(file)), true);
            // AddNode appends an element to each root, giving the getters known values to return.
            AddNode(Path.Combine(configs, "BasicSet.config"), "CompanyName", "Old");
            AddNode(Path.Combine(configs, "ContactInfo.config"), "Tel", "123");
            AddNode(Path.Combine(configs, "ServiceSystem.config"), "QQ", "456");

            var xmls = new General.Xmls();
            // The template name comes unchanged from the shipped config.
            Assert.Equal("default", xmls.GetTemplatesNode());
            Assert.Equal("123", xmls.GetContactNode("Tel"));
            Assert.Equal("456", xmls.GetServiceSystemNode("QQ"));
            Assert.Equal("Old", xmls.GetBasicSetNode("CompanyName"));
            // UpBasicSetNode saves the new value and returns it; the next Get reads it back from
            // the file.
            Assert.Equal("New", xmls.UpBasicSetNode("CompanyName", "New"));
            Assert.Equal("New", xmls.GetBasicSetNode("CompanyName"));
            // Non-element nodes such as comments or whitespace are filtered out, leaving
            // CompanyName as the only element listed.
            Assert.Equal("CompanyName", xmls.GetBasicSetList().Cast<XmlNode>().Single(n => n is XmlElement).Name);

            string contact = Path.Combine(configs, "ContactInfo.config");
            // The generic update and read take a path from the root element, here contactInfo/Tel.
            xmls.UpdateXmlNode(contact, "contactInfo/Tel", "789");
            Assert.Equal("789", xmls.GetXmlNode(contact, "contactInfo/Tel"));
        }

        /// <summary>
        /// Appends a child element with the given text under the root and saves the file in place.
        /// </summary>
        static void AddNode(string path, string name, string value)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            doc.DocumentElement.AppendChild(doc.CreateElement(name)).InnerText = value;
            doc.Save(path);
        }

        [Fact]
        public void UpdateLogs_RecordsTheFirstAndMovesNowToLast()
        {
            var logs = new BLL.LogAdmins();
            new TestRequest().Start();
            // The first login for admin 51 creates the record and returns its LogID; the now and
            // last IPs start equal, and so do Created and NowDate.
            int logID = logs.UpdateLogs(51);
            Model.LogAdmins first = new DAL.LogAdmins().GetModelToAdminID(51);
            Assert.Equal(logID, first.LogID);
            Assert.Equal("127.0.0.1", first.NowIP);
            Assert.Equal("127.0.0.1", first.LastIP);
            Assert.Equal(first.Created, first.NowDate);

            // With a Via header, NowIP is taken from X-Forwarded-For. The previous now values move
            // into the last fields, Created stays the same, and the call returns 1 instead of an
            // ID.
            new TestRequest().Header("Via", "1.1 proxy").Header("X-Forwarded-For", "203.0.113.9").Start();
            Assert.Equal(1, logs.UpdateLogs(51));
            Model.LogAdmins second = new DAL.LogAdmins().GetModelToAdminID(51);
            Assert.Equal(logID, second.LogID);
            Assert.Equal("127.0.0.1", second.LastIP);
            Assert.Equal(first.NowDate, second.LastDate);
            Assert.Equal("203.0.113.9", second.NowIP);
            Assert.Equal(first.Created, second.Created);

            // A Via header without X-Forwarded-For falls back to the client address.
            new TestRequest().Header("Via", "1.1 proxy").Start();
            Assert.Equal(1, logs.UpdateLogs(51));
            Assert.Equal("127.0.0.1", new DAL.LogAdmins().GetModelToAdminID(51).NowIP);
        }
    }
}
