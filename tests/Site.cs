using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    // 网站复制到临时目录，用新建的数据库，经 fastcgi-mono-server4 和 nginx 在空闲的回环端口上运行
    public sealed class Site : IDisposable
    {
        public readonly string BaseUrl;
        public readonly string Dir = Directory.CreateTempSubdirectory("tuanstu").FullName;
        readonly List<Process> processes = new List<Process>();

        public Site()
        {
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "nginx.conf"))) repo = Path.GetDirectoryName(repo);
            foreach (string file in Directory.GetFiles(Path.Combine(repo, "src"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Dir, Path.GetRelativePath(repo, file));
                if (target.Contains("App_Data") || target.Contains("Upload")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(Path.Combine(Dir, "src", "App_Data"));
            Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", Path.Combine(Dir, "src", "App_Data", "TuanStu.db")) { RedirectStandardInput = true });
            sqlite.StandardInput.Write(File.ReadAllText(Path.Combine(repo, "db", "schema.sql")) + File.ReadAllText(Path.Combine(repo, "db", "sample.sql")));
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();

            int web = FreePort(), fastcgi = FreePort();
            File.WriteAllText(Path.Combine(Dir, "nginx.conf"), File.ReadAllText(Path.Combine(repo, "nginx.conf")).Replace("8080", web.ToString()).Replace("9000", fastcgi.ToString()));
            processes.Add(Process.Start("fastcgi-mono-server4", $"--applications=/:{Dir}/src --socket=tcp:127.0.0.1:{fastcgi}"));
            processes.Add(Process.Start("nginx", $"-p {Dir}/ -c nginx.conf"));
            BaseUrl = $"http://127.0.0.1:{web}/";

            using HttpClient client = new HttpClient();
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

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [DllImport("libc")]
        static extern int kill(int pid, int signal);

        public void Dispose()
        {
            //SIGTERM：nginx 的主进程先停下并回收它的工作进程
            foreach (Process process in processes)
            {
                kill(process.Id, 15);
                process.WaitForExit();
            }
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    // 保存 Cookie，把页面连同隐藏字段、输入框的当前值和一个按钮回发
    public sealed class Browser
    {
        readonly HttpClient client;
        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser(Site site)
        {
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

        public async Task<string> PostBack(string button, params (string Name, object Value)[] fields)
        {
            Dictionary<string, object> form = new Dictionary<string, object>();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
                if (name != null && (type == "hidden" || type == "text" || type == "checkbox" && input.Value.Contains("checked")))
                    form[name] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "on");
            }
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
                form[select.Groups[1].Value] = Attribute(Regex.Match(select.Value, "<option selected=\"selected\"[^>]*>|<option [^>]*>").Value, "value");
            foreach (Match textarea in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline))
                form[textarea.Groups[1].Value] = WebUtility.HtmlDecode(textarea.Groups[2].Value);
            foreach ((string name, object value) in fields) form[name] = value;
            form[button] = "x";

            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, object> field in form.Where(f => f.Value != null))
            {
                if (field.Value is byte[] bytes) content.Add(new ByteArrayContent(bytes), field.Key, (string)form[field.Key + ".name"]);
                else if (!field.Key.EndsWith(".name")) content.Add(new StringContent(field.Value.ToString()), field.Key);
            }
            return await Read(await client.PostAsync(Url, content));
        }

        // 文字 text 之后第一个显示为 value 的按钮的 name
        public string ButtonAfter(string text, string value)
        {
            return Regex.Match(Html.Substring(Html.IndexOf(text)), "<input type=\"submit\" name=\"([^\"]*)\" value=\"" + value + "\"").Groups[1].Value;
        }

        static string Attribute(string tag, string name)
        {
            Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : null;
        }

        async Task<string> Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri;
            Html = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, Html);
            return Html;
        }
    }
}
