/*
 * Starts one copy of the site for the tests and gives them a cookie-keeping client for its
 * WebForms pages. Site copies src, builds a fresh SQLite database from the schema and sample
 * scripts, points nginx at two free ports, starts both servers and waits for Login.aspx. Dispose
 * stops them and removes the copy. Browser keeps the last page's Html and Url, and PostBack builds
 * the next form from them, so calls must follow the page flow.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace TuanStu.Tests
{
    // 把网站复制到临时目录，用新建的数据库，在空闲的回环端口上经 fastcgi-mono-server4 和 nginx 运行
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Ends with a slash, so relative paths such as Login.aspx resolve under the site root.
        /// </summary>
        public readonly string BaseUrl;
        /// <summary>
        /// Holds the copied site, the database and the rewritten nginx.conf. Dispose deletes it
        /// recursively.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("tuanstu").FullName;
        readonly List<Process> processes = new List<Process>();

        public Site()
        {
            // Walks up from the test binaries to the first folder holding nginx.conf, which is
            // used as the repository root.
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "nginx.conf"))) repo = Path.GetDirectoryName(repo);
            foreach (string file in Directory.GetFiles(Path.Combine(repo, "src"), "*", SearchOption.AllDirectories))
            {
                // Keeps the src prefix, so files land under dir/src, the root handed to the
                // FastCGI server.
                string target = Path.Combine(dir, Path.GetRelativePath(repo, file));
                // Skips App_Data and Upload content, so each run starts without the repository's
                // database or uploaded files.
                if (target.Contains("App_Data") || target.Contains("Upload")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // App_Data must exist before sqlite3 can create TuanStu.db in it.
            Directory.CreateDirectory(Path.Combine(dir, "src", "App_Data"));
            Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", dir + "/src/App_Data/TuanStu.db") { RedirectStandardInput = true });
            // schema.sql goes first in the same stream, so the sample rows go into tables that
            // were just created.
            sqlite.StandardInput.Write(File.ReadAllText(repo + "/db/schema.sql") + File.ReadAllText(repo + "/db/sample.sql"));
            sqlite.StandardInput.Close();
            // Closing stdin ends sqlite3's input. Waiting for it to exit makes sure the database
            // is complete before the servers start.
            sqlite.WaitForExit();

            // web is the HTTP port nginx listens on, and fastcgi is the port it forwards requests
            // to.
            int web = FreePort(), fastcgi = FreePort();
            // Every occurrence of 8080 and 9000 in the template is replaced with the chosen ports.
            File.WriteAllText(dir + "/nginx.conf", File.ReadAllText(repo + "/nginx.conf").Replace("8080", web.ToString()).Replace("9000", fastcgi.ToString()));
            processes.Add(Process.Start("fastcgi-mono-server4", $"--applications=/:{dir}/src --socket=tcp:127.0.0.1:{fastcgi}"));
            // -p makes the temporary folder nginx's prefix, so the relative -c nginx.conf names
            // the rewritten copy.
            processes.Add(Process.Start("nginx", $"-p {dir}/ -c nginx.conf"));
            BaseUrl = $"http://127.0.0.1:{web}/";

            using HttpClient client = new HttpClient();
            // Polls up to 120 times at 500 ms intervals, about a minute. Connection failures
            // during startup come out of .Result as AggregateException and are ignored.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (client.GetAsync(BaseUrl + "Login.aspx").Result.IsSuccessStatusCode) break;
                }
                catch (AggregateException) { }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused loopback port. The port is read and the
        /// listener closed so a server can take it.
        /// </summary>
        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Calls libc kill directly so a specific signal number can be sent.
        /// </summary>
        [DllImport("libc")]
        static extern int kill(int pid, int signal);

        // SIGTERM：nginx 的主进程停下前回收它的工作进程
        public void Dispose()
        {
            foreach (Process process in processes)
            {
                // 15 is SIGTERM. Processes are stopped in start order, the FastCGI server and then
                // nginx, each waited for in turn.
                kill(process.Id, 15);
                process.WaitForExit();
            }
            // Also removes any files the tests uploaded.
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Classes marked [Collection("site")] get this single Site through their constructors. xUnit
    /// runs them one after another and disposes the Site after the last one.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    // 保存 Cookie；回发页面时带上隐藏字段、文本框的值和一个按钮；文件以 (文件名, 内容) 给出
    public sealed class Browser
    {
        readonly HttpClient client;
        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser(Site site)
        {
            // The cookie container carries the login and session cookies between requests.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.BaseUrl) };
        }

        public async Task<string> Get(string path)
        {
            return await Read(await client.GetAsync(path));
        }

        public async Task SignIn(string userName, string password)
        {
            await Get("Login.aspx");
            await PostBack("LoginButton", ("UserName", userName), ("Password", password));
        }

        /// <summary>
        /// Posts to the current Url. Without an earlier Get, Html is null and Regex.Matches throws.
        /// </summary>
        public async Task<string> PostBack(string button, params (string Name, object Value)[] fields)
        {
            Dictionary<string, object> form = new Dictionary<string, object>();
            // Accepts both attribute orders the pages render: value before name, or id and value
            // after it. Only one of groups 1 and 3 is filled, so concatenating them picks that
            // one. HtmlDecode undoes the page's encoding, turning &amp; into &.
            foreach (Match input in Regex.Matches(Html, "<input type=\"(?:hidden|text)\" (?:value=\"([^\"]*)\" )?name=\"([^\"]*)\"(?: id=\"[^\"]*\" value=\"([^\"]*)\")?"))
                form[input.Groups[2].Value] = WebUtility.HtmlDecode(input.Groups[1].Value + input.Groups[3].Value);
            // Caller fields override scraped ones of the same name and add new names.
            foreach ((string name, object value) in fields) form[name] = value;
            // WebForms treats a button as clicked when its name is in the form, so any value
            // works. A null button posts with no button, as the __EVENTTARGET postbacks need.
            if (button != null) form[button] = "x";

            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, object> field in form)
            {
                // A (name, bytes) tuple becomes a file part with that file name. Anything else is
                // sent as text through ToString, such as the calendar's integer day count.
                if (field.Value is ValueTuple<string, byte[]> file) content.Add(new ByteArrayContent(file.Item2), field.Key, file.Item1);
                else content.Add(new StringContent(field.Value.ToString()), field.Key);
            }
            return await Read(await client.PostAsync(Url, content));
        }

        // 文字 text 之后第一个显示为 value 的按钮的 name
        public string ButtonAfter(string text, string value)
        {
            // Searches from the first occurrence of text. If text is missing, IndexOf gives -1 and
            // Substring throws. If no matching button follows, the result is empty. value is
            // inserted as regex, not escaped.
            return Regex.Match(Html.Substring(Html.IndexOf(text)), "<input type=\"submit\" name=\"([^\"]*)\" value=\"" + value + "\"").Groups[1].Value;
        }

        // 含有文字 text 的表格行
        public string Row(string text)
        {
            // The tempered pattern cannot cross another <tr>, so the match starts at the last <tr>
            // before text and ends at the next </tr>. Singleline lets . span line breaks. The
            // result is empty when nothing matches.
            return Regex.Match(Html, "<tr>(?:(?!<tr>).)*?" + text + ".*?</tr>", RegexOptions.Singleline).Value;
        }

        async Task<string> Read(HttpResponseMessage response)
        {
            // After redirects, RequestUri holds the final address, which tests compare against and
            // PostBack posts to.
            Url = response.RequestMessage.RequestUri;
            Html = await response.Content.ReadAsStringAsync();
            // Html and Url are set first, so a failing status fails the test with the body as its
            // message.
            Assert.True(response.IsSuccessStatusCode, Html);
            return Html;
        }
    }
}
