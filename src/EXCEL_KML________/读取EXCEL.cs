using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using ExcelDataReader;

namespace 读取EXCEL
{
    /// <summary>
    /// KML fragments: point and line styles (plain and StyleMap), line and point placemarks, a
    /// document head and end, and a GroundOverlay document. Values are written as given.
    /// </summary>
    public class creatsimplepointarray
    {
        public readonly string pointandlinehead = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\"><Document><name>KmlFile</name>";
        public readonly string pointandlineend = "</Document></kml>";

        public string creatzdyplacemarkstyle(string id, string iconColor, string iconScale, string iconHref, string labelColor, string labelScale)
        {
            return String.Format("<Style id=\"{0}\"><IconStyle><color>{1}</color><scale>{2}</scale><Icon><href>{3}</href></Icon><hotSpot x=\"20\" y=\"2\" xunits=\"pixels\" yunits=\"pixels\"/></IconStyle><LabelStyle><color>{4}</color><scale>{5}</scale></LabelStyle></Style>", id, iconColor, iconScale, iconHref, labelColor, labelScale);
        }

        public string creatpointarraystyle(string id, string nIconColor, string nIconScale, string nIconHref, string nLabelColor, string nLabelScale, string hIconColor, string hIconScale, string hIconHref, string hLabelColor, string hLabelScale)
        {
            return styleMap(id)
                + creatzdyplacemarkstyle(id + "正常", nIconColor, nIconScale, nIconHref, nLabelColor, nLabelScale)
                + creatzdyplacemarkstyle(id + "高亮", hIconColor, hIconScale, hIconHref, hLabelColor, hLabelScale);
        }

        public string creatlinearraystyle(string id, string nColor, string nWidth, string hColor, string hWidth)
        {
            return styleMap(id) + lineStyle(id + "正常", nColor, nWidth) + lineStyle(id + "高亮", hColor, hWidth);
        }

        public string creatsimpleline(string name, string description, string styleId, string coordinates)
        {
            return String.Format("<Placemark><name>{0}</name><description>{1}</description><styleUrl>#{2}</styleUrl><LineString><tessellate>1</tessellate><coordinates>{3}</coordinates></LineString></Placemark>", name, description, styleId, coordinates);
        }

        public string creatpointplacemark(string name, string description, string styleId, string coordinates)
        {
            return String.Format("<Placemark><name>{0}</name><description><![CDATA[{1}]]></description><styleUrl>#{2}</styleUrl><Point><coordinates>{3}</coordinates></Point></Placemark>", name, description, styleId, coordinates);
        }

        public string creatimageoverlay(string name, string color, string href, string drawOrder, string altitudeMode, string north, string south, string east, string west, string rotation)
        {
            return pointandlinehead + String.Format("<GroundOverlay><name>{0}</name><color>{1}</color><drawOrder>{3}</drawOrder><Icon><href>{2}</href></Icon><altitudeMode>{4}</altitudeMode><LatLonBox><north>{5}</north><south>{6}</south><east>{7}</east><west>{8}</west><rotation>{9}</rotation></LatLonBox></GroundOverlay>", name, color, href, drawOrder, altitudeMode, north, south, east, west, rotation) + pointandlineend;
        }

        private string styleMap(string id)
        {
            return String.Format("<StyleMap id=\"{0}\"><Pair><key>normal</key><styleUrl>#{0}正常</styleUrl></Pair><Pair><key>highlight</key><styleUrl>#{0}高亮</styleUrl></Pair></StyleMap>", id);
        }

        private string lineStyle(string id, string color, string width)
        {
            return String.Format("<Style id=\"{0}\"><LineStyle><color>{1}</color><width>{2}</width></LineStyle></Style>", id, color, width);
        }
    }

    /// <summary>
    /// Reads workbooks (.xls, .xlsx; .csv as one sheet) with ExcelDataReader: sheet names, and one
    /// sheet as a DataTable of texts headed by its first row.
    /// </summary>
    public static class 工作簿读取
    {
        public static string[] GetSheetNames(string path)
        {
            List<string> names = new List<string>();
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = open(path, stream))
            {
                do
                {
                    names.Add(reader.Name);
                } while (reader.NextResult());
            }
            return names.ToArray();
        }

        public static DataTable ReadSheet(string path, int sheet)
        {
            DataTable table = new DataTable();
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = open(path, stream))
            {
                for (int s = 0; s < sheet; s++)
                {
                    if (!reader.NextResult())
                    {
                        throw new ArgumentOutOfRangeException("sheet");
                    }
                }
                table.TableName = reader.Name;
                bool header = true;
                while (reader.Read())
                {
                    string[] cells = new string[reader.FieldCount];
                    for (int c = 0; c < cells.Length; c++)
                    {
                        cells[c] = Convert.ToString(reader.GetValue(c));
                    }
                    if (header)
                    {
                        for (int c = 0; c < cells.Length; c++)
                        {
                            string name = cells[c].Trim() == "" ? "Column" + (c + 1) : cells[c];
                            string unique = name;
                            for (int k = 2; table.Columns.Contains(unique); k++)
                            {
                                unique = name + k;
                            }
                            table.Columns.Add(unique, typeof(string));
                        }
                        header = false;
                    }
                    else
                    {
                        table.Rows.Add(cells);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Binds the sheet to the grid. Mono's DataGridView shows a column added to the table later
        /// (the spare "无" column) only when bound again, so each such change binds it again.
        /// </summary>
        public static void 绑定(System.Windows.Forms.DataGridView grid, DataTable table)
        {
            table.Columns.CollectionChanged += delegate { grid.DataSource = null; grid.DataSource = table; };
            grid.DataSource = table;
        }

        private static IExcelDataReader open(string path, Stream stream)
        {
            if (Path.GetExtension(path).ToLowerInvariant() == ".csv")
            {
                return ExcelReaderFactory.CreateCsvReader(stream, new ExcelReaderConfiguration { FallbackEncoding = Encoding.Default });
            }
            return ExcelReaderFactory.CreateReader(stream);
        }
    }
}
