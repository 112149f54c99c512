/*
 * Builds KML text from the grid in dataGridView1. createpolygonreturn copies column and style
 * choices from the form controls into shared fields, then emits line segments between consecutive
 * coordinate rows, one styled polygon per non-blank coordinate row, or both. It returns the style
 * block followed by the placemarks. createbridge writes one small KML file for each name in
 * xlsnametag that also appears in firstxlsname, holding a line from that entry's start point to
 * the matched point. Both methods rely on fields of the partial class, so createpolygonreturn
 * resets its accumulators before it builds anything.
 */
#region 引用
using System;
using System.Windows.Forms;
using System.IO;
using EXCEL转KML高级模式通用版本;
using 读取EXCEL;
using Ionic.Zip;
using System.Data.OleDb;
#endregion
#region 设置项
namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {
        #region 多边形用到的变量
        #region 多边形
        public string createpolygonreturn()
        {
            TablehasLonStart = Convert.ToInt32(textBox1.Text);//从界面获取
            // The text box is 1-based, so one is subtracted here, and the loops below subtract one
            // more. Entering 3 gives LonLatStartRow 2, and reading then starts at grid row 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//从界面获取，视为0.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//从界面获取.
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//从界面获取.
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//从界面获取.
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;//从界面获取.
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;//从界面获取.
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;//从界面获取.
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;//从界面获取.
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;//从界面获取.
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;//从界面获取.
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;//从界面获取.
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//从界面获取.
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;//从界面获取.
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;//从界面获取.
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;//从界面获取.
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;//从界面获取.
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;//从界面获取.
            LineHight = comboBoxLineHight.SelectedIndex;//从界面获取.
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;//从界面获取.
            LineHightMode = comboBox1LineMode.SelectedIndex;


            PolygonAltitude = comboBox4PolygonAltitude.SelectedIndex;
            PolygonDescrtionColumn = comboBox1PolygonDes.SelectedIndex;
            PolygonFillColor = comboBox6PolorFillColor.SelectedIndex;
            PolygonNameColumn = comboBox1PolygonName.SelectedIndex;
            PolygonOuterCoordnateColumn = comboBox2PolygonOuter.SelectedIndex;
            PolygonOuterLineColor = comboBox3PolygonOutColor.SelectedIndex;
            PolygonOuterLineWidth = comboBox5PolyonLineWidth.SelectedIndex;
            // Clearing the lists and accumulators keeps a repeated call from appending to the
            // output of the previous call.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;

            // Checked item positions are stored as strings and later turned back into column
            // indexes with Convert.ToInt32.
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());
                }
            }
            for (int j = 0; j < IconInnerTextColumns.Items.Count; j++)
            {
                if (IconInnerTextColumns.GetItemChecked(j))
                {
                    pointdescriptionarray.Add(j.ToString());
                }
            }
            for (int k = 0; k < IconInnerImageColumns.Items.Count; k++)
            {
                if (IconInnerImageColumns.GetItemChecked(k))
                {
                    pointpicturearray.Add(k.ToString());
                }
            }
            string desc = "";
            // When isreg is false, every description begins with the advertisement text.
            if (!isreg)
            {
                desc = advertisement;
            }
            if (isSameColumn)//最上最下顺序来.
            {
                // The bound keeps row + 1 at most RowCount - 2, so the last grid row is never
                // read. With RowCount 10, row stops at 7, and that pair reads rows 7 and 8.
                for (int row = LonLatStartRow - 1; row < dataGridView1.RowCount - 2; row++)
                {
                    // A segment is written only when this row and the next both have non-blank
                    // longitude and latitude; a blank row splits the points into separate runs
                    // instead of joining across it.
                    if (Convert.ToString(dataGridView1[LongitudeColumn, row].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, row].Value).Trim() != "" && Convert.ToString(dataGridView1[LongitudeColumn, row + 1].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, row + 1].Value).Trim() != "")//不串起来
                    {
                        // Both ends of the segment use the same height from
                        // LineHightNumbericUpdown, in "lon,lat,height lon,lat,height" form.
                        // kmldata holds only the current segment; linecolcet collects all of them.
                        kmldata = conplacemarkname + creatpointname(row) + "到" + creatpointname(row + 1) + condescriptiontxt + desc + "</description><styleUrl>" + "#lineshare" + "</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend + dataGridView1[LongitudeColumn, row].Value.ToString() + "," + dataGridView1[LatitudeColumn, row].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[LongitudeColumn, row + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, row + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;


                        linecolcet += kmldata;
                    }


                }
            }

            #region  普通分组合并模式
            // This block does not depend on isSameColumn. If both flags are set, polygons are
            // appended after the line segments.
            if (isinsamexls)
            {
                for (int jj = LonLatStartRow - 1; jj < dataGridView1.RowCount; jj++)
                {
                    // The null check runs first so that ToString is not called on a missing value.
                    // Blank coordinate cells skip the row entirely.
                    if (dataGridView1[LonLatColumn, jj].Value != null)
                        if (dataGridView1[LonLatColumn, jj].Value.ToString().Trim() != "")//不串起来
                        {//简介
                            // Each checked description column adds a header:value pair for this
                            // row to desc.
                            for (int i = 0; i < pointdescriptionarray.Count; i++)
                            {
                                desc += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[i])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[i]), jj].Value.ToString() + "</hr>";//第n行加入。
                            }
                            //样式
                            linestyletxt += creatpolygonStyle("polygonstyle" + jj.ToString(), dataGridView1[PolygonOuterLineColor, jj].Value.ToString(),
                                dataGridView1[PolygonOuterLineWidth, jj].Value.ToString(), dataGridView1[PolygonFillColor, jj].Value.ToString());
                            //坐标
                            linecolcet += creatpolygonplacemark(creatpointname(jj), desc, "polygonstyle" + jj.ToString(), dataGridView1[PolygonAltitude, jj].Value.ToString(), dataGridView1[LonLatColumn, jj].Value.ToString());//第n行加入。

                            // Resetting desc stops the next row's description from carrying this
                            // row's fields. It is restored to the same starting text used at the
                            // top of the method.
                            desc = isreg ? "" : advertisement;//变更回原始描述，下一次进入的时候可用。
                        }

                }

            }

            // Styles come first. Each polygon's styleUrl names "polygonstyle" plus its row index,
            // so the ids stay unique per row.
            return linestyletxt + linecolcet;

            #endregion
        }

        #endregion
        #endregion
        #region 桥接处理

        /// <summary>
        /// Each file holds a two-point line at altitude 0. startlon and startlat are read by the
        /// same position i as xlsnametag, and firstlon and firstlat by the matched position in
        /// firstxlsname.
        /// </summary>
        public void createbridge(string targetdirectory)
        {

            for (int i = 0; i < xlsnametag.Count; i++)
            {
                // IndexOf returns the first match for the trimmed name, or -1 when there is none.
                // The result is kept in the shared index field.
                index = firstxlsname.IndexOf(xlsnametag[i].ToString().Trim());
                if (index != -1)//存在起点。2坐标都得存在。
                {
                  
                    string tempstart = cr.pointandlinehead
                    +
                    cr.creatsimpleline("", "", "", startlon[i].ToString() + "," + startlat[i].ToString() + (",0") + " " + firstlon[index].ToString() + "," + firstlat[index].ToString() + (",0"))
                    +
                    cr.pointandlineend;
                    // The file name uses i, so the numbering has gaps where a name had no match.
                    // WriteAllText replaces any existing file with the same name.
                    File.WriteAllText(targetdirectory + "\\" + "bridage" + i.ToString() + ".kml", tempstart);
                }
            }
        }
        #endregion
    }
}
#endregion
