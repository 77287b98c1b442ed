/*
 * Starts the stubs/serve script on a free loopback port and blocks until the list creation page
 * answers, then offers an HttpClient bound to that port. Dispose kills the script.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

/// <summary>The stand-in site as stubs/serve starts it, on a free loopback port.</summary>
public sealed class Site : IDisposable
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    private readonly Process serve;

    public Site()
    {
        // Port 0 lets the system pick a free port, which is read and then released so the script
        // can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        serve = Process.Start(new ProcessStartInfo("bash", $"stubs/serve {port}") { WorkingDirectory = Root });
        Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
        // Polls every 500 ms. A 502 keeps waiting and any other status ends the wait. Connection
        // errors are swallowed only before the deadline and while the script runs; otherwise they
        // escape the constructor.
        for (var deadline = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
        {
            try
            {
                if (Client.GetAsync("_layouts/ClientOMUIActions/ListCreationPage.aspx").Result.StatusCode != HttpStatusCode.BadGateway) break;
            }
            catch (AggregateException) when (DateTime.Now < deadline && !serve.HasExited) { }
        }
    }

    public HttpClient Client { get; }

    /// <summary>Writes the site file that web.config names for http://portal.example:8080.</summary>
    public void WriteSiteFile(string content) => File.WriteAllText(Path.Combine(Root, "site/portal.example.xml"), "<Web>" + content + "</Web>");

    /// <summary>Posts the page's form back with its hidden fields and the named button.</summary>
    public async Task<HttpResponseMessage> Click(string page, string button, string html = null)
    {
        html ??= await Client.GetStringAsync(page);
        // Only hidden inputs whose attributes come in the order type, name, id, value are picked
        // up; values are decoded because FormUrlEncodedContent encodes them again.
        var fields = Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // ASP.NET finds the clicked button by its name among the posted fields.
        fields[button] = button;
        return await Client.PostAsync(page, new FormUrlEncodedContent(fields));
    }

    public void Dispose()
    {
        Process.Start("kill", serve.Id.ToString()).WaitForExit();
        serve.WaitForExit();
    }
}
