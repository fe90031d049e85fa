using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Tests
{
    /// <summary>
    /// The host's part for the jobs that run in a request: a worker request that maps "/" onto a
    /// temporary site folder, may carry a POST body and headers, and keeps what the response sends.
    /// </summary>
    public class TestRequest : SimpleWorkerRequest
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "backend-site-" + Guid.NewGuid().ToString("N"));

        static TestRequest()
        {
            Directory.CreateDirectory(Root);
            // Once a request runs, the configuration is the site's Web.config (Mono looks for it as a
            // hosted application's does): it holds the tests' settings.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(Root, "Web.config"));
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Root + Path.DirectorySeparatorChar);
        }

        readonly MemoryStream sent = new MemoryStream();
        readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        byte[] body;

        public TestRequest(string page = "default.aspx") : base("/", Root, page, "", new StringWriter())
        {
        }

        /// <summary>Makes this request the current one and gives its context.</summary>
        public HttpContext Start()
        {
            HttpContext.Current = new HttpContext(this);
            return HttpContext.Current;
        }

        public TestRequest Header(string name, string value)
        {
            headers[name] = value;
            return this;
        }

        public TestRequest Post(string contentType, byte[] content)
        {
            body = content;
            return Header("Content-Type", contentType).Header("Content-Length", content.Length.ToString());
        }

        /// <summary>What the response has sent, once flushed.</summary>
        public byte[] Sent { get { return sent.ToArray(); } }

        public string SentText { get { return Encoding.UTF8.GetString(Sent); } }

        public override string MapPath(string path)
        {
            return Path.Combine(Root, path.TrimStart('/'));
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            sent.Write(data, 0, length);
        }

        public override string GetHttpVerbName()
        {
            return body == null ? "GET" : "POST";
        }

        public override string GetKnownRequestHeader(int index)
        {
            string value;
            return headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }

        public override string GetUnknownRequestHeader(string name)
        {
            string value;
            return headers.TryGetValue(name, out value) ? value : null;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (var h in headers)
                if (GetKnownRequestHeaderIndex(h.Key) < 0)
                    list.Add(new[] { h.Key, h.Value });
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }
    }

    /// <summary>
    /// A page as a site would have it: a form holding a ScriptManager, a FileUpload and a button;
    /// OnLoadDo runs the job in the page's Load.
    /// </summary>
    public class TestPage : Page
    {
        public Action<TestPage> OnLoadDo;
        public readonly FileUpload Upload = new FileUpload { ID = "Upload" };
        public readonly Button Button = new Button { ID = "Go" };

        protected override void OnInit(EventArgs e)
        {
            var form = new HtmlForm { ID = "form1" };
            Controls.Add(form);
            form.Controls.Add(new ScriptManager());
            form.Controls.Add(Upload);
            form.Controls.Add(Button);
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLoadDo(this);
        }

        /// <summary>Runs the page's whole life cycle in the request and gives what it sent.</summary>
        public static TestRequest Run(TestRequest request, Action<TestPage> job)
        {
            HttpContext context = request.Start();
            new TestPage { OnLoadDo = job }.ProcessRequest(context);
            context.Response.Flush();
            return request;
        }
    }
}
