/*
 * Starts a service with no extra environment and checks that a bare replay request gets the same
 * 500 error JSON over both HTTP and HTTPS. It then checks that Stop ends the process group and
 * frees the HTTP port. Being in the "Server" collection keeps it from overlapping the fixture's
 * server.
 */
using System.Text;
using Xunit;

namespace ReplayServer.Tests
{
    [Collection("Server")]
    public class ServiceTests
    {
        [Fact]
        public void ServiceStartsListensOnBothPortsAndStops()
        {
            using (var server = new ServerProcess())
            {
                foreach (string url in new[] { $"http://localhost:{ServerProcess.HttpPort}/replay/?sessionid=1", $"https://localhost:{ServerProcess.HttpsPort}/replay/?sessionid=1" })
                {
                    var (status, body) = ServerProcess.Get(url);
                    Assert.Equal(500, status);
                    Assert.Equal("{\"errors\":[\"Ignoring request\"]}", Encoding.UTF8.GetString(body));
                }

                Assert.True(server.Stop());
                // After a successful Stop, nothing accepts connections on the HTTP port any
                // longer.
                Assert.False(ServerProcess.IsListening(ServerProcess.HttpPort));
            }
        }
    }
}
