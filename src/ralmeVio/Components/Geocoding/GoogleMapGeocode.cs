using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;

namespace ralmeVio.Components.Geocoding
{
    public interface ISpatialCoordinate
    {
        double Latitude { get; }
        double Longitude { get; }
    }

    /// <summary>
    /// Client of the geocoding web service: asks uri/outputType?address=..&amp;key=.. and reads the
    /// location of the first result from the xml or json answer.
    /// </summary>
    public static class GoogleMapGeocode
    {
        class SpatialCoordinate : ISpatialCoordinate
        {
            public double Latitude { get; set; }
            public double Longitude { get; set; }
        }

        /// <summary>
        /// The coordinates of the address; latitude and longitude 0 when the service finds nothing
        /// (a status other than OK, or no result).
        /// </summary>
        public static ISpatialCoordinate GetCoordinates(string address, string key, string uri, string outputType)
        {
            string url = string.Format("{0}/{1}?address={2}&key={3}", uri.TrimEnd('/'), outputType, WebUtility.UrlEncode(address), WebUtility.UrlEncode(key));
            byte[] answer;
            using (WebClient client = new WebClient())
                answer = client.DownloadData(url);
            // The json answer is read as XML too: objects become elements named by their keys, array
            // items <item> elements, so both forms have status and a first "location" with lat and lng.
            XElement root = outputType == "json"
                ? XElement.Load(JsonReaderWriterFactory.CreateJsonReader(answer, XmlDictionaryReaderQuotas.Max))
                : XElement.Load(new MemoryStream(answer));
            XElement location = (string)root.Element("status") == "OK" ? root.Descendants("location").FirstOrDefault() : null;
            if (location == null)
                return new SpatialCoordinate();
            return new SpatialCoordinate { Latitude = (double)location.Element("lat"), Longitude = (double)location.Element("lng") };
        }
    }
}
