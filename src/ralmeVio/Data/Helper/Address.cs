/*
 * Geocodes one dbo.Address row as a SQL CLR stored procedure: it reads the row over the in-process
 * context connection, joins street, city, state and zip into one string, asks the Google geocoding
 * component for coordinates and writes latitude and longitude back. It returns the number of rows
 * updated, or zero when nothing was written.
 */
using ralmeVio.Components.Geocoding;
using Microsoft.SqlServer.Server;
using System;
using System.Data;
using System.Data.SqlClient;

namespace ralmeVio.Data.Helper
{
    class Address
    {
        [Microsoft.SqlServer.Server.SqlProcedure]
        public static int UpdateAddress(int iAddressId, string sKey, string sGoogleUri, string sOutputType)
        {
            int result = 0;
            SqlConnection connection = new SqlConnection("context connection=true");
            try
            {
                connection.Open();
                SqlCommand sqlCommand = new SqlCommand("SELECT * FROM dbo.Address WHERE AddressID = @AddressID", connection);
                sqlCommand.Parameters.AddWithValue("@AddressID", iAddressId);
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                DataTable dataTable = new DataTable();
                sqlDataAdapter.Fill(dataTable);
                // Throws when no row has this id, since an empty table has no Rows[0].
                DataRow rowAddress = dataTable.Rows[0];
                ISpatialCoordinate address = GoogleMapGeocode.GetCoordinates(string.Format("{0} {1}, {2} {3}", rowAddress["StreetName"], rowAddress["City"], rowAddress["StateOrProvince"], rowAddress["Zip"]), sKey, sGoogleUri, sOutputType);
                // A zero latitude counts as a failed lookup, so the stored coordinates stay
                // unchanged.
                if (address.Latitude != 0)
                {
                    SqlCommand updateCmd = new SqlCommand("UPDATE dbo.Address SET Latitude = @Latitude , Longitude = @Longitude WHERE AddressID = @AddressID", connection);

                    updateCmd.Parameters.AddWithValue("@Longitude", address.Longitude);
                    updateCmd.Parameters.AddWithValue("@Latitude", address.Latitude);
                    updateCmd.Parameters.AddWithValue("@AddressID", iAddressId);

                    result = updateCmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close runs whether the work succeeded or threw.
                connection.Close();
            }

            return result;
        }
    }
}
