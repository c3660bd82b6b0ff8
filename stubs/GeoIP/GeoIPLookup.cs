// Stand-in for the geo-IP lookup service (outside code, a location database or web service): finds the place
// of an IPv4 address in a small table of address ranges (GeoIP.csv beside the assembly). No network.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace GeoIP
{
    /// <summary>
    /// The place of an IP address.
    /// </summary>
    public class GeoIPLocation
    {
        public string City;
        public string Country;
        public double Latitude;
        public double Longitude;
    }

    /// <summary>
    /// Looks IPv4 addresses up in the ranges of GeoIP.csv (first address, last address, city, country,
    /// latitude, longitude; '#' starts a comment line).
    /// </summary>
    public static class GeoIPLookup
    {
        private const string DATA_FILE_NAME = "GeoIP.csv";
        private static List<KeyValuePair<uint[], GeoIPLocation>> m_lstRanges;

        /// <summary>
        /// The place of the address, or null when it is not an IPv4 address or lies in no range of the table.
        /// </summary>
        public static GeoIPLocation Lookup(string p_strIP)
        {
            uint l_uintAddress;
            if (!TryToNumber(p_strIP, out l_uintAddress))
                return null;
            foreach (KeyValuePair<uint[], GeoIPLocation> l_pair in Ranges())
                if (l_uintAddress >= l_pair.Key[0] && l_uintAddress <= l_pair.Key[1])
                    return l_pair.Value;
            return null;
        }

        private static List<KeyValuePair<uint[], GeoIPLocation>> Ranges()
        {
            if (m_lstRanges != null)
                return m_lstRanges;
            List<KeyValuePair<uint[], GeoIPLocation>> l_lstRanges = new List<KeyValuePair<uint[], GeoIPLocation>>();
            string l_strPath = Path.Combine(Path.GetDirectoryName(typeof(GeoIPLookup).Assembly.Location), DATA_FILE_NAME);
            foreach (string l_strLine in File.ReadAllLines(l_strPath))
            {
                string[] l_arrFields = l_strLine.Split(',');
                uint l_uintFirst, l_uintLast;
                if (l_strLine.StartsWith("#") || l_arrFields.Length < 6 || !TryToNumber(l_arrFields[0], out l_uintFirst) || !TryToNumber(l_arrFields[1], out l_uintLast))
                    continue;
                l_lstRanges.Add(new KeyValuePair<uint[], GeoIPLocation>(new[] { l_uintFirst, l_uintLast }, new GeoIPLocation
                {
                    City = l_arrFields[2].Trim(),
                    Country = l_arrFields[3].Trim(),
                    Latitude = double.Parse(l_arrFields[4], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(l_arrFields[5], CultureInfo.InvariantCulture)
                }));
            }
            m_lstRanges = l_lstRanges;
            return m_lstRanges;
        }

        private static bool TryToNumber(string p_strIP, out uint p_uintAddress)
        {
            p_uintAddress = 0;
            IPAddress l_objAddress;
            if (string.IsNullOrWhiteSpace(p_strIP) || !IPAddress.TryParse(p_strIP.Trim(), out l_objAddress) || l_objAddress.AddressFamily != AddressFamily.InterNetwork)
                return false;
            byte[] l_arrBytes = l_objAddress.GetAddressBytes();
            p_uintAddress = ((uint)l_arrBytes[0] << 24) | ((uint)l_arrBytes[1] << 16) | ((uint)l_arrBytes[2] << 8) | l_arrBytes[3];
            return true;
        }
    }
}
