/*
 * Exercises General's file, template, tree and mail helpers against real files in fresh temp
 * folders, the database reached through TestDb, and a loopback SMTP listener. Page tests write a
 * template, run the generator and read the result back. The tree test seeds a small type hierarchy
 * and checks how depth limits and drop-down binding render it. The mail tests run a one-mail SMTP
 * server on a background task and inspect what the client sent, or check the error when nothing
 * listens.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// General's jobs on files, mail, templates and the database: static pages, TempEngine, Trees, Email.
    /// </summary>
    public class GeneralDataTests : TestDb
    {
        /// <summary>
        /// Templates are written and pages are read back in this encoding, so the Chinese titles
        /// round-trip only if ContentHtml also writes gb2312.
        /// </summary>
        static readonly Encoding Gb2312 = Encoding.GetEncoding("gb2312");

        /// <summary>
        /// A GUID in "N" form makes each test's folder unique, and the trailing slash lets callers
        /// append file and folder names by plain concatenation.
        /// </summary>
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Two rows whose ID values become the page folder names "7" and "8"; Title carries
        /// non-ASCII text so the encoding is tested too.
        /// </summary>
        static System.Data.DataTable Rows()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("ID");
            table.Columns.Add("Title");
            table.Rows.Add("7", "新闻一");
            table.Rows.Add("8", "新闻二");
            return table;
        }

        [Fact]
        public void ContentHtml_WritesOnePagePerRowInGb2312()
        {
            string folder = NewFolder();
            // Each {$Column} placeholder is filled from the row's column of that name.
            File.WriteAllText(folder + "t.tpl", "<h1>{$Title}</h1>\n<p>{$ID}</p>", Gb2312);
            // Htmls and Templates get the same input and must produce identical output: one folder
            // per value of the ID column, each holding index.shtml.
            new General.Htmls().ContentHtml(Rows(), "ID", folder + "t.tpl", folder + "h/");
            new General.Templates().ContentHtml(Rows(), "ID", folder + "t.tpl", folder + "t/");
            foreach (string made in new[] { "h/", "t/" })
            {
                // The template's \n comes back as Environment.NewLine, and TrimEnd drops any
                // trailing newline, so only the substituted content is compared.
                Assert.Equal("<h1>新闻一</h1>" + Environment.NewLine + "<p>7</p>", File.ReadAllText(folder + made + "7/index.shtml", Gb2312).TrimEnd());
                Assert.Equal("<h1>新闻二</h1>" + Environment.NewLine + "<p>8</p>", File.ReadAllText(folder + made + "8/index.shtml", Gb2312).TrimEnd());
            }
        }

        [Fact]
        public void GenerateAspx_TurnsTheTagsIntoVariablesAndRepeaters()
        {
            string folder = NewFolder();
            // A content tag's parts are table, key column, key value, field and length; the second
            // tag leaves the length empty, which must become 0. The list tag wraps its item markup
            // in <! !> and ends with _END$.
            File.WriteAllText(folder + "page.html", "<h1>{$CB_Content_Articles_ArticleID_5_Title_10}</h1><p>{$CB_Content_Articles_ArticleID_5_Brief_}</p>"
                + "<ul>{$CB_List_Articles_4_0_6_1_0_<!<li><#Title#> <#Brief_20#></li>!>_END$}</ul>");
            Assert.True(new General.TempEngine().GenerateAspx(folder + "page.html"));
            string aspx = File.ReadAllText(folder + "page.aspx");
            // Each content tag becomes a public field named var plus its position, filled by
            // GetContentText and printed with <%= %>.
            Assert.Contains("public string var0;", aspx);
            Assert.Contains("var0 = engine.GetContentText(\"Articles\", \"ArticleID\", 5, \"Title\", 10);", aspx);
            Assert.Contains("<h1><%=var0%></h1>", aspx);
            Assert.Contains("var1 = engine.GetContentText(\"Articles\", \"ArticleID\", 5, \"Brief\", 0);", aspx);
            // The list tag becomes a numbered BLL object and Repeater. 4 turns into the ChannelID
            // filter and 6 into the first GetDataTable argument; <#Title#> becomes an Eval and
            // <#Brief_20#> an Eval cut to 20 characters.
            Assert.Contains("BLL.Articles bll0 = new BLL.Articles();", aspx);
            Assert.Contains("Repeater0.DataSource = bll0.GetDataTable(6, null, \"ChannelID=4\", null);", aspx);
            Assert.Contains("<asp:Repeater ID=\"Repeater0\" runat=\"server\"><HeaderTemplate></HeaderTemplate><ItemTemplate><li><%# Eval(\"Title\") %> "
                + "<%# Eval(\"Brief\").ToString().Trim().Length > 20 ? Eval(\"Brief\").ToString().Trim().Substring(0, 20) : Eval(\"Brief\") %></li></ItemTemplate>", aspx);
        }

        [Fact]
        public void GetContentText_ReadsOneTextCutToLength()
        {
            // The article is stored first, so GetContentText has a real row to read by its new ID.
            var article = DataTests.Make<Model.Articles>(52);
            article.Title = "A long title";
            int id = new BLL.Articles().Insert(article);
            var engine = new General.TempEngine();
            // Length 6 keeps the first six characters, 0 keeps the whole text, and an ID with no
            // row gives an empty string instead of throwing.
            Assert.Equal("A long", engine.GetContentText("Articles", "ArticleID", id, "Title", 6));
            Assert.Equal("A long title", engine.GetContentText("Articles", "ArticleID", id, "Title", 0));
            Assert.Equal("", engine.GetContentText("Articles", "ArticleID", id + 1000, "Title", 6));
        }

        [Fact]
        public void GetRegexString_JoinsTheMatches()
        {
            var templates = new General.Templates();
            // Matches are joined with | in the order they are found; no match gives an empty
            // string.
            Assert.Equal("{$a}|{$bc}", templates.getRegexString("x{$a}y{$bc}z", @"\{\$\w+\}"));
            Assert.Equal("", templates.getRegexString("none", @"\{\$\w+\}"));
            // With null as the second argument, ReplaceRegexs returns the text unchanged, even
            // when it holds a VCB list tag.
            Assert.Equal("a{$VCB_List_1_2_$ENDVCB}b", templates.ReplaceRegexs("a{$VCB_List_1_2_$ENDVCB}b", null));
            Assert.Equal("none", templates.ReplaceRegexs("none", null));
        }

        // Channel 53: A (B, then its child C), D.
        static void AddTree()
        {
            var types = new BLL.Types();
            // Insert returns the new TypeID, which the nested call passes on as the father of the
            // next type, so C hangs under B and B under A.
            Func<string, int, int> add = (name, father) => types.Insert(new Model.Types { TypeName = name, FatherID = father, ChannelID = 53 });
            int a = add("A", 0);
            add("C", add("B", a));
            add("D", 0);
        }

        [Fact]
        public void TreeBind_PrefixesEachLevelToTheDepth()
        {
            AddTree();
            var trees = new General.Trees();
            // Each level adds one │ before ├◎, and children follow their parent. Depth 0 lists
            // every level, while depth 2 stops above C.
            Assert.Equal(new[] { "├◎A", "│├◎B", "││├◎C", "├◎D" }, trees.TreeBind(53, 0).Rows.Cast<System.Data.DataRow>().Select(r => r["TypeName"]));
            Assert.Equal(new[] { "├◎A", "│├◎B", "├◎D" }, trees.TreeBind(53, 2).Rows.Cast<System.Data.DataRow>().Select(r => r["TypeName"]));

            var list = new System.Web.UI.WebControls.DropDownList();
            // With depth 1 only the top-level types A and D are bound, after a prompt item whose
            // value is empty.
            trees.dropTypesBind(list, 53, 1);
            Assert.Equal(new[] { "请选择分类…", "├◎A", "├◎D" }, list.Items.Cast<System.Web.UI.WebControls.ListItem>().Select(i => i.Text));
            Assert.Equal("", list.Items[0].Value);
            // Item values are TypeIDs: the list's third item matches row 1 of the same depth-1
            // tree, which is D.
            Assert.Equal(trees.TreeBind(53, 1).Rows[1]["TypeID"].ToString(), list.Items[2].Value);
        }

        const int SmtpPort = 2525; // App.config's <smtp><network port>

        [Fact]
        public void E_MailSend_SendsAnHtmlMailThroughTheServer()
        {
            // The server runs on a background task so that E_MailSend can talk to it from this
            // thread.
            var listener = new TcpListener(IPAddress.Loopback, SmtpPort);
            listener.Start();
            Task<string> received = Task.Run(() => Serve(listener));
            try
            {
                new General.Email().E_MailSend("from@example.com", "to@example.com", "Hello", "<b>Hi</b>", "127.0.0.1", "user", "pwd");
                // Waiting at most ten seconds makes a stalled exchange fail the test instead of
                // hanging it; Stop in finally frees the port even when sending throws.
                Assert.True(received.Wait(10000));
            }
            finally
            {
                listener.Stop();
            }
            string mail = received.Result;
            // The transcript holds both the envelope commands and the DATA lines, so headers and
            // the HTML body can be checked as text.
            Assert.Contains("MAIL FROM:<from@example.com>", mail);
            Assert.Contains("RCPT TO:<to@example.com>", mail);
            Assert.Contains("Subject: Hello", mail);
            Assert.Contains("Content-Type: text/html", mail);
            Assert.Contains("<b>Hi</b>", mail);
        }

        [Fact]
        public void E_MailSend_ThrowsWhenNoServerListens()
        {
            // With no listener on the port the connection fails, and E_MailSend surfaces this as a
            // plain Exception whose message names SmtpException. xUnit runs the tests of one class
            // one at a time, so the listener test cannot be serving here.
            var e = Assert.Throws<Exception>(() => new General.Email().E_MailSend("from@example.com", "to@example.com", "Hello", "x", "127.0.0.1", "user", "pwd"));
            Assert.Contains("SmtpException", e.Message);
        }

        // A small SMTP server for one mail, offering no AUTH; gives what the client said.
        static string Serve(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                // A client that stops sending makes ReadLine fail after ten seconds instead of
                // blocking the task forever.
                client.ReceiveTimeout = 10000;
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                var said = new StringBuilder();
                // SMTP clients wait for this greeting before sending their first command.
                writer.WriteLine("220 localhost");
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    said.AppendLine(line);
                    // Every other command, EHLO included, gets a single 250 line, so no extension
                    // such as AUTH is advertised and the client sends no login.
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        // Message lines are recorded until the lone dot that ends DATA.
                        while ((line = reader.ReadLine()) != null && line != ".")
                            said.AppendLine(line);
                        writer.WriteLine("250 queued");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else
                        writer.WriteLine("250 ok");
                }
                // Reached when the client quits or closes the connection.
                return said.ToString();
            }
        }
    }
}
