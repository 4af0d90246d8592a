/*
 * Fetches a JSON document over HTTP GET from the address given to the constructor. It deserializes
 * that document into a version string and a list of servers, each with online and maximum player
 * counts. Each call creates and disposes its own HttpClient. A non-success status throws before
 * the body is read.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Garredex
{
    public class ServerOnlineAPI
    {
        private readonly string launcherInfoUrl;

        public ServerOnlineAPI(string launcherInfoUrl = "https://game-portal.example/api/launcher.php")
        {
            this.launcherInfoUrl = launcherInfoUrl;
        }

        public async Task<LauncherInfo> GetLauncherInfoAsync()
        {
            using (HttpClient client = new HttpClient())
            using (HttpResponseMessage response = await client.GetAsync(launcherInfoUrl))
            {
                response.EnsureSuccessStatusCode();
                string json = await response.Content.ReadAsStringAsync();
                // Newtonsoft matches JSON properties to LauncherInfo and ServerInfo by name, and
                // fields missing from the JSON keep their defaults.
                return JsonConvert.DeserializeObject<LauncherInfo>(json);
            }
        }
    }

    public class LauncherInfo
    {
        public string Version { get; set; }
        public List<ServerInfo> Servers { get; set; }
    }

    public class ServerInfo
    {
        public string Id { get; set; }
        public int OnlinePlayers { get; set; }
        public int MaxPlayers { get; set; }
    }
}
