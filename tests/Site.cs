using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Identifying.Tests;

// Starts the site as the README's start command does, on a fresh database, and stops all it started.
public class Site : IDisposable
{
    public const string Root = "http://127.0.0.1:8080/";
    readonly string db = Path.Combine(Path.GetTempPath(), "identifying-test-" + Guid.NewGuid().ToString("N") + ".db");
    readonly Process start;

    public Site()
    {
        string repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        var info = new ProcessStartInfo("bash", [Path.Combine(repo, "start")]);
        info.Environment["DB"] = db;
        start = Process.Start(info)!;
        using var http = new HttpClient();
        for (var until = DateTime.Now.AddMinutes(5); ; Thread.Sleep(1000))
        {
            try
            {
                if (http.GetAsync(Root + "index.aspx").Result.StatusCode == HttpStatusCode.OK) return;
            }
            catch (AggregateException) { }
            if (DateTime.Now > until || start.HasExited) throw new Exception("the site did not start");
        }
    }

    // writes straight into the stand-in's database, for rows the pages can't make (a past use date)
    public void Sql(string sql)
    {
        using var conn = new SqliteConnection("Data Source=" + db);
        conn.Open();
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    public void Dispose()
    {
        start.Kill(entireProcessTree: true);
        start.WaitForExit();
        SqliteConnection.ClearAllPools();
        File.Delete(db);
    }
}

// A browser's part: GET a page, post back its hidden fields with the given controls, keep the session cookie.
public class Browser
{
    readonly HttpClient http = new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(Site.Root) };
    string url = "";
    public string Html = "";
    public string Location = "";
    public string Charset = "";

    public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, url = path));

    public Task<string> Post(params (string Name, string Value)[] fields)
    {
        var form = Regex.Matches(Html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .Select(m => KeyValuePair.Create(m.Groups[1].Value, m.Groups[2].Value))
            .Concat(fields.Select(f => KeyValuePair.Create(f.Name, f.Value)));
        return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form) });
    }

    async Task<string> Send(HttpRequestMessage request)
    {
        var response = await http.SendAsync(request);
        Location = response.Headers.Location?.ToString() ?? "";
        Charset = response.Content.Headers.ContentType?.CharSet ?? "";
        return Html = await response.Content.ReadAsStringAsync();
    }

    public async Task<string> SignIn(string name, string pass)
    {
        await Get("index.aspx");
        await Post(("tb_UserName", name), ("tb_PassWord", pass), ("btn_ok", "登录"));
        return Location;
    }

    // the text of a control rendered as <span id="ID">text</span> or <input ... name="ID" ... value="text" ...>
    public string Text(string id)
    {
        var m = Regex.Match(Html, "<span id=\"" + id + "\">([^<]*)</span>|<input [^>]*name=\"" + id + "\"[^>]*>");
        if (!m.Success) throw new Exception(id + " not in page");
        return m.Groups[1].Success ? m.Groups[1].Value : Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
    }

    // a link's address as the browser follows it
    public string Link(string start) => WebUtility.HtmlDecode(Regex.Match(Html, "href=\"(" + Regex.Escape(start) + "[^\"]*)\"").Groups[1].Value);

    public int Rows(string link) => Regex.Matches(Html, Regex.Escape(link)).Count;
}
