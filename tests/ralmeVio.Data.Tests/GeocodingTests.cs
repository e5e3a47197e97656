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
        /// <summary>Answers the next request on a local port with body; returns the service's base URI.</summary>
        private static string Serve(string body, Task<string>[] request)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/geocode/");
            listener.Start();
            request[0] = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                listener.Stop();
                return context.Request.Url.PathAndQuery;
            });
            return "http://127.0.0.1:" + port + "/geocode";
        }

        [Fact]
        public void GetCoordinatesReadsTheJsonAndXmlAnswersAndGivesZeroWhenNothingIsFound()
        {
            var request = new Task<string>[1];
            string uri = Serve("{\"results\":[{\"geometry\":{\"location\":{\"lat\":40.7128,\"lng\":-74.006}}}],\"status\":\"OK\"}", request);
            ISpatialCoordinate found = GoogleMapGeocode.GetCoordinates("1 Main St Springfield, IL 62701", "k&y", uri, "json");
            Assert.Equal(40.7128, found.Latitude);
            Assert.Equal(-74.006, found.Longitude);
            Assert.Equal("/geocode/json?address=1+Main+St+Springfield%2C+IL+62701&key=k%26y", request[0].Result);

            uri = Serve("<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>", request);
            Assert.Equal(0, GoogleMapGeocode.GetCoordinates("nowhere", "k", uri, "xml").Latitude);
        }
    }
}
