/*
 * Tests ServerOnlineAPI against a local HttpListener that answers exactly one request with a
 * chosen status and body. One test checks that the version and each server's fields are read in
 * the order they appear in the JSON. The other checks that a 500 status surfaces as an
 * HttpRequestException.
 */
using Garredex;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Launcher.Tests
{
    public class ServerOnlineAPITests
    {
        // Serves one answer on a free loopback port and returns the address to ask.
        private static string Serve(int status, string body)
        {
            // Binding to port 0 lets the OS choose a free port, which is read and then released so
            // that HttpListener can claim it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // HttpListener requires each prefix to end with a slash.
            string url = $"http://127.0.0.1:{port}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // This runs in the background so that Serve returns the address before any request
            // arrives; it serves one context and then stops the listener.
            Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
                listener.Stop();
            });
            return url;
        }

        [Fact]
        public async Task ReadsVersionAndEachServersPlayers()
        {
            string url = Serve(200, "{\"Version\":\"1.0.1\",\"Servers\":[{\"Id\":\"1\",\"OnlinePlayers\":12,\"MaxPlayers\":100},{\"Id\":\"2\",\"OnlinePlayers\":7,\"MaxPlayers\":50}]}");

            var info = await new ServerOnlineAPI(url).GetLauncherInfoAsync();

            Assert.Equal("1.0.1", info.Version);
            // Assert.Collection needs exactly two servers, checked in array order.
            Assert.Collection(info.Servers,
                s => { Assert.Equal("1", s.Id); Assert.Equal(12, s.OnlinePlayers); Assert.Equal(100, s.MaxPlayers); },
                s => { Assert.Equal("2", s.Id); Assert.Equal(7, s.OnlinePlayers); Assert.Equal(50, s.MaxPlayers); });
        }

        [Fact]
        public async Task FailedRequestThrows()
        {
            string url = Serve(500, "{\"Version\":\"1.0.0\",\"Servers\":[]}");

            // A 500 status fails EnsureSuccessStatusCode, so the body is never deserialized.
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => new ServerOnlineAPI(url).GetLauncherInfoAsync());
        }
    }
}
