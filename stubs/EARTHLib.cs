// Stand-in for EARTHLib, the COM library of the Google Earth program: a camera, view extents and a small window of its own.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace EARTHLib
{
    public enum AltitudeModeGE
    {
        AbsoluteAltitudeGE = 2
    }

    /// <summary>
    /// A camera: the focus point it looks at, its distance (metres), tilt and heading (degrees).
    /// </summary>
    public class CameraInfoGE
    {
        public double FocusPointLongitude { get; set; }
        public double FocusPointLatitude { get; set; }
        public double FocusPointAltitude { get; set; }
        public AltitudeModeGE FocusPointAltitudeMode { get; set; }
        public double Range { get; set; }
        public double Tilt { get; set; }
        public double Azimuth { get; set; }

        internal CameraInfoGE Copy()
        {
            return (CameraInfoGE)MemberwiseClone();
        }
    }

    public class PointOnTerrainGE
    {
        public double Longitude { get; internal set; }
        public double Latitude { get; internal set; }
    }

    public class ViewExtentsGE
    {
        public double North { get; internal set; }
        public double South { get; internal set; }
        public double East { get; internal set; }
        public double West { get; internal set; }
    }

    public interface IApplicationGE
    {
        CameraInfoGE GetCamera(int considerTerrain);
        void SetCamera(CameraInfoGE camera, double speed);
        PointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screen_x, double screen_y);
        int GetRenderHwnd();
        ViewExtentsGE ViewExtents { get; }
        void OpenKmlFile(string fileName, int suppressMessages);
    }

    /// <summary>
    /// Keeps the camera and the last KML file opened. The view is a 4:3 window with a 60° horizontal
    /// field of view looking down on the focus point from Range metres, turned by Azimuth.
    /// </summary>
    public class ApplicationGEClass : IApplicationGE
    {
        private const double EarthRadius = 6378137.0;
        private CameraInfoGE camera = new CameraInfoGE { Range = 1000.0, FocusPointAltitudeMode = AltitudeModeGE.AbsoluteAltitudeGE };
        private string kmlFile = "";
        private Form window;

        public CameraInfoGE GetCamera(int considerTerrain)
        {
            return camera.Copy();
        }

        /// <summary>
        /// The speed argument is ignored and the camera jumps straight to the new position, whereas
        /// Google Earth's SetCamera flies the camera there at that speed.
        /// </summary>
        public void SetCamera(CameraInfoGE camera, double speed)
        {
            this.camera = camera.Copy();
        }

        /// <summary>
        /// Only the name is kept, for the stub window's text, whereas Google Earth loads the KML
        /// file and shows its contents.
        /// </summary>
        public void OpenKmlFile(string fileName, int suppressMessages)
        {
            kmlFile = fileName;
        }

        public PointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screen_x, double screen_y)
        {
            double halfWidth = camera.Range * Math.Tan(Math.PI / 6.0);
            double right = screen_x * halfWidth;
            double up = screen_y * halfWidth * 0.75;
            double heading = camera.Azimuth * Math.PI / 180.0;
            double east = right * Math.Cos(heading) + up * Math.Sin(heading);
            double north = up * Math.Cos(heading) - right * Math.Sin(heading);
            return new PointOnTerrainGE
            {
                Latitude = camera.FocusPointLatitude + north / EarthRadius * 180.0 / Math.PI,
                Longitude = camera.FocusPointLongitude + east / (EarthRadius * Math.Cos(camera.FocusPointLatitude * Math.PI / 180.0)) * 180.0 / Math.PI
            };
        }

        public ViewExtentsGE ViewExtents
        {
            get
            {
                double halfWidth = camera.Range * Math.Tan(Math.PI / 6.0);
                double halfLat = halfWidth * 0.75 / EarthRadius * 180.0 / Math.PI;
                double halfLon = halfWidth / (EarthRadius * Math.Cos(camera.FocusPointLatitude * Math.PI / 180.0)) * 180.0 / Math.PI;
                return new ViewExtentsGE
                {
                    North = camera.FocusPointLatitude + halfLat,
                    South = camera.FocusPointLatitude - halfLat,
                    East = camera.FocusPointLongitude + halfLon,
                    West = camera.FocusPointLongitude - halfLon
                };
            }
        }

        /// <summary>
        /// Shows a small form belonging to this stub and returns that form's handle, whereas Google
        /// Earth returns the handle of its own 3D render window.
        /// </summary>
        public int GetRenderHwnd()
        {
            if (window == null || window.IsDisposed)
            {
                window = new Form { Text = "EARTHLib", ClientSize = new System.Drawing.Size(400, 300), ShowInTaskbar = false, BackColor = System.Drawing.Color.White };
                window.Paint += (s, e) => e.Graphics.DrawString(String.Format(CultureInfo.InvariantCulture, "{0}\r\n\r\n经度 {1}\r\n纬度 {2}\r\n高度 {3}\r\n距离 {4}\r\n倾角 {5}\r\n方位角 {6}",
                    kmlFile, camera.FocusPointLongitude, camera.FocusPointLatitude, camera.FocusPointAltitude, camera.Range, camera.Tilt, camera.Azimuth), window.Font, System.Drawing.Brushes.Black, 10f, 10f);
            }
            window.Show();
            window.Refresh();
            return unchecked((int)window.Handle.ToInt64());
        }
    }
}
