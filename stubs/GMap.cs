// Stand-in for GMap.NET (a map library no registry here serves): a point type and the great-circle bearing between two points.
using System;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }
}

namespace GMap.NET.Projections
{
    /// <summary>
    /// The projection's bearing: initial great-circle course from one point to another, degrees 0–360 clockwise from north.
    /// </summary>
    public class MercatorProjection
    {
        public double GetBearing(PointLatLng p1, PointLatLng p2)
        {
            double lat1 = p1.Lat * Math.PI / 180.0;
            double lat2 = p2.Lat * Math.PI / 180.0;
            double dLon = (p2.Lng - p1.Lng) * Math.PI / 180.0;
            double y = Math.Sin(dLon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            return (Math.Atan2(y, x) * 180.0 / Math.PI + 360.0) % 360.0;
        }
    }
}
