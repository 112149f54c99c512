namespace KML处理专家
{
    /// <summary>
    /// 3D模型的KML：文档头尾和每个模型的地标。
    /// </summary>
    public class KmlModel
    {
        /// <summary>
        /// 文档开头，停在Document的name元素里，由调用者写入名字和"&lt;/name&gt;"。
        /// </summary>
        public readonly string modekmlhead = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\"><Document><name>";
        public readonly string modekmlend = "</Document></kml>";

        /// <summary>
        /// 一个模型地标：模型文件modelFile放在经度lon、纬度lat处。
        /// </summary>
        public string creat3dplacemark(string name, string modelFile, string lon, string lat)
        {
            return "<Placemark><name>" + name + "</name><Model><altitudeMode>relativeToGround</altitudeMode><Location><longitude>" + lon + "</longitude><latitude>" + lat + "</latitude><altitude>0</altitude></Location><Link><href>" + modelFile + "</href></Link></Model></Placemark>";
        }
    }
}
