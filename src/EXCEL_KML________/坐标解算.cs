using System;
using System.Globalization;
using System.Text;

namespace 坐标解算
{
    /// <summary>
    /// Base-station sector arcs: points at a given distance and bearing from the site on a sphere
    /// of the WGS84 equatorial radius.
    /// </summary>
    public class Class1
    {
        private const double EarthRadius = 6378137.0;
        private const double StepDegrees = 5.0;

        public string getcoordslist(double lon, double lat, double height, double radius, double azimuth, double beamwidth, double downtilt, double height2)
        {
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(beamwidth) / StepDegrees));
            double start = azimuth - beamwidth / 2.0;
            double d = radius / EarthRadius;
            double lat1 = lat * Math.PI / 180.0;
            double lon1 = lon * Math.PI / 180.0;
            StringBuilder list = new StringBuilder();
            for (int i = 0; i <= steps; i++)
            {
                double bearing = (start + beamwidth * i / steps) * Math.PI / 180.0;
                double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(bearing));
                double lon2 = lon1 + Math.Atan2(Math.Sin(bearing) * Math.Sin(d) * Math.Cos(lat1), Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));
                if (i > 0)
                {
                    list.Append(' ');
                }
                list.Append((lon2 * 180.0 / Math.PI).ToString("0.##########", CultureInfo.InvariantCulture)).Append(',')
                    .Append((lat2 * 180.0 / Math.PI).ToString("0.##########", CultureInfo.InvariantCulture)).Append(",0");
            }
            return list.ToString();
        }
    }
}
