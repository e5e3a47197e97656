/*
 * Tests the geocoding client against a local HTTP listener that replays canned answers. Serve
 * claims a free port, listens under /geocode/, and answers incoming requests in turn on a
 * background task, recording each request's path and query. The test makes one JSON call and one
 * XML call. It then reads the task's result, which is ready only after every canned body has been
 * served.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ralmeVio.Components.Geocoding;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class GeocodingTests
    {
        /// <summary>Answers the next requests on a local port with bodies, in turn; returns the paths asked for.</summary>
        private static Task<string[]> Serve(out string uri, params string[] bodies)
        {
            // Port 0 lets the system pick a free port. The probe is stopped so that HttpListener
            // can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            // An HttpListener prefix must end in a slash. The uri handed to the client has none,
            // so "/geocode/json" still falls under it.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/geocode/");
            listener.Start();
            uri = "http://127.0.0.1:" + port + "/geocode";
            return Task.Run(() =>
            {
                var paths = new string[bodies.Length];
                for (int i = 0; i < bodies.Length; i++)
                {
                    // GetContext blocks until the next request arrives, so the bodies answer
                    // requests in the order they come.
                    HttpListenerContext context = listener.GetContext();
                    byte[] bytes = Encoding.UTF8.GetBytes(bodies[i]);
                    context.Response.KeepAlive = false;
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    paths[i] = context.Request.Url.PathAndQuery;
                }
                listener.Stop();
                return paths;
            });
        }

        [Fact]
        public void GetCoordinatesReadsTheJsonAndXmlAnswersAndGivesZeroWhenNothingIsFound()
        {
            string uri;
            Task<string[]> requests = Serve(out uri,
                "{\"results\":[{\"geometry\":{\"location\":{\"lat\":40.7128,\"lng\":-74.006}}}],\"status\":\"OK\"}",
                "<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>");
            ISpatialCoordinate found = GoogleMapGeocode.GetCoordinates("1 Main St Springfield, IL 62701", "k&y", uri, "json");
            Assert.Equal(40.7128, found.Latitude);
            Assert.Equal(-74.006, found.Longitude);
            Assert.Equal(0, GoogleMapGeocode.GetCoordinates("nowhere", "k", uri, "xml").Latitude);
            // Traced: spaces become '+' and the comma becomes %2C. The '&' in the key becomes %26,
            // so it cannot split the query.
            Assert.Equal("/geocode/json?address=1+Main+St+Springfield%2C+IL+62701&key=k%26y", requests.Result[0]);
        }
    }
}
