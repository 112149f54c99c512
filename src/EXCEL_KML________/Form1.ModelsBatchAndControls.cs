/*
 * Turns the table loaded into dataGridView1 into Google Earth files and hosts the form handlers
 * and geometry helpers around that. createmodelkmz reads the column and style choices from the
 * combo boxes and builds one 3D-model placemark through km for each qualifying grid row. It writes
 * the KML, packs it with the model and texture files into a .kmz, then deletes the KML.
 * button17_Click loads an .xls or .csv into the grid and refills every column selector from its
 * headers. searthxlstokml and searthcsvtokml walk a folder tree and run the point, bridge, segment
 * and line writers on each file. Helpers cover great-circle distance, offsetting a point by
 * distance and bearing, degree-minute-second text and polygon centroid, area and perimeter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Drawing.Drawing2D;
using System.ServiceModel;
using KML处理专家;
using Ionic.Zip;
using System.Timers;
using System.Media;
using System.Management;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Builds a .kmz of 3D model placemarks from the grid; savepath may come with or without
        /// ".kml", e.g. "C:\out" is written as C:\out.kml, zipped to C:\out.kmz, and C:\out.kml is
        /// then deleted.
        /// </summary>
        public void createmodelkmz(string savepath)
        {
            // The check runs before the button is disabled, so a refused call leaves the form
            // unchanged.
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }

            // Stays disabled while the rows are processed; the finally block below turns it back
            // on.
            CreatModelButton.Enabled = false;
            try
            {
            // Convert.ToInt32 throws on non-numeric text; the exception leaves the method, but the
            // finally block still runs.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            // textBox6 holds a 1-based row number; the loop below starts one lower again, so
            // entering 3 gives LonLatStartRow 2 and the first grid row read is index 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text)-1;// 减为0
                        LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
                        LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;


            // These selected indexes are copied into form fields; this method itself reads none of
            // them after assigning.
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
            
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;

            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;

            // The three lists hold the indexes of checked columns as strings, e.g. "0" and "2";
            // clearing first stops a previous run's choices from adding up.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();

            // modelcollection is appended to once per row, so without this reset a second run
            // would repeat the first run's placemarks.
            description = "";
            yyfg = "";
            kmldata = "";
            IconStyle = "";
            placemarkname = "";
            modelcollection = "";

            // modelist collects the full paths packed into the .kmz; the Contains checks below
            // keep each model path in it once.
            modelist.Clear();
            
            //第i列被选中了
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i) == true)
                {
                    pointnamearray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    pointpicturearray.Add(i.ToString());
                }
            }

            // A row is used only when its longitude cell is non-null and not blank after trimming
            // and its model cell is non-null; other rows are skipped silently.
            for (int row = LonLatStartRow-1; row < dataGridView1.RowCount; row++)
            {
                //判断经度单元格不为空
                if (dataGridView1[LongitudeColumn, row].Value != null && dataGridView1[LongitudeColumn, row].Value.ToString().Trim() != "" && dataGridView1[ModelColumnscomboBox1.SelectedIndex, row].Value!=null )
                {


                    //处理模型名字
                    //是否共用一个模型
                    if (isShare3dModel)
                    {
                        // With a shared model the placemark refers to the file name only, and the
                        // full path goes into the zip list once, provided the path box is not
                        // blank.
                        modelforldertemp = System.IO.Path.GetFileName(ShareModePathtextBox2.Text);
                        if (!(modelist.Contains(ShareModePathtextBox2.Text)) && ShareModePathtextBox2.Text.Trim() != "")
                        {
                            modelist.Add(ShareModePathtextBox2.Text);
                        }
                    }//共用一个模型
                    else
                    {
                        // Each row's model file is the model folder plus that row's cell text;
                        // rows naming the same file add it to the zip list only once.
                        modelforldertemp = Path.Combine(modelforlder, dataGridView1[ModelColumnscomboBox1.SelectedIndex, row].Value.ToString());
                        if (!(modelist.Contains(modelforldertemp)) && dataGridView1[ModelColumnscomboBox1.SelectedIndex, row].Value.ToString().Trim()!="")
                        {
                            modelist.Add(modelforldertemp);
                        }//添加每一个模型到模型列表

                        // 模型的全路径转为文件名方便创建Modelremplacemark
                        modelforldertemp = System.IO.Path.GetFileName(modelforldertemp);
                        
                    }
                        // The coordinate format is chosen in a fixed order: DMS, then PTK, then
                        // RTK, else the cell text is used as is, so if several boxes are checked
                        // the first in that order wins.
                        placemarkname = creatpointname(row);
                        if (checkBox5DMS.Checked) { modelcollection += km.creat3dplacemark(placemarkname + "模型", modelforldertemp, dmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()), dmf2d(dataGridView1[LatitudeColumn, row].Value.ToString())); 
                        }
                        else if (PTKcheckBox5.Checked) {modelcollection +=km.creat3dplacemark(placemarkname + "模型", modelforldertemp, PTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()),PTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()));
                        }
                        else if ( RTKcheckBox5.Checked) { modelcollection += km.creat3dplacemark(placemarkname + "模型", modelforldertemp, RTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()), RTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString())); }
                        else { modelcollection += km.creat3dplacemark(placemarkname + "模型", modelforldertemp, dataGridView1[LongitudeColumn, row].Value.ToString() , dataGridView1[LatitudeColumn, row].Value.ToString() ); }
                    
                   
                }
                
            }
             // The compare is case-insensitive, so "out.KML" keeps its name, while any other or no
             // extension gets ".kml" appended.
             if (Path.GetExtension(savepath).ToLower()!=".kml")
            {
                 savepath =savepath+".kml";
            }
            // The document name is the save file name without extension, e.g. "out" for
            // C:\out.kml, placed between km's head text and the placemarks.
            string modelkmlstring = km.modekmlhead + Path.GetFileNameWithoutExtension(savepath) + "</name>" + modelcollection + km.modekmlend;



            // The KML is written to disk because the zip step below packs files by path.
            File.WriteAllText(savepath, modelkmlstring);
    
            // Putting the KML into the same list packs it beside the models in the archive.
            modelist.Add(savepath);
            
            
            
            
            // Textures are looked for beside the shared .dae when a shared model is used,
            // otherwise in the model source folder.
            string texturefolder = isShare3dModel ? Path.GetDirectoryName(ShareModePathtextBox2.Text) : modelforlder;//dae所在的文件夹
            // Of texture0.png … texture4.png beside the models, those the folder holds are packed.

            if (File.Exists(Path.Combine(texturefolder, "texture0.png"))) modelist.Add(Path.Combine(texturefolder, "texture0.png"));
            if (File.Exists(Path.Combine(texturefolder, "texture1.png"))) modelist.Add(Path.Combine(texturefolder, "texture1.png"));
            if (File.Exists(Path.Combine(texturefolder, "texture2.png"))) modelist.Add(Path.Combine(texturefolder, "texture2.png"));
            if (File.Exists(Path.Combine(texturefolder, "texture3.png"))) modelist.Add(Path.Combine(texturefolder, "texture3.png"));
            if (File.Exists(Path.Combine(texturefolder, "texture4.png"))) modelist.Add(Path.Combine(texturefolder, "texture4.png"));
            // Ionic.Zip ZipFile builds the .kmz archive.
            ZipFile zipFileMain = new ZipFile();
            #region 压缩包,压缩方式二
            var query = modelist.OfType<string>();
            // The empty directory argument places every file at the archive root, which matches
            // the bare file names the placemarks use for their models.
            zipFileMain.AddFiles(query, "");
            // ChangeExtension swaps the final ".kml" for ".kmz", e.g. C:\out.kml becomes
            // C:\out.kmz.
            zipFileMain.Save(Path.ChangeExtension(savepath, ".kmz"));
            // The loose KML is removed once it is inside the archive; modelist is cleared so the
            // next run starts empty.
            System.IO.File.Delete(savepath);
            modelist.Clear();
            #endregion 
            }
            finally
            {
                // Also after a failed pass (a non-numeric box, a missing model), so the button can be used again.
                CreatModelButton.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the folder that per-row model names are combined with in createmodelkmz.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result==DialogResult.OK)
            {
                modelforlder = folderBrowserDialog1.SelectedPath;
                ModelSourceFoldertextBox2.Text = modelforlder;
            }
        }

        /// <summary>
        /// Mirrors the checkbox into isHightlightMode on both checking and unchecking.
        /// </summary>
        private void HighlightModeCheckedBox_CheckedChanged(object sender, EventArgs e)
        {
            if (HighlightModeCheckedBox.Checked == true)
            {
                isHightlightMode = true;
            }
            else
            {
                isHightlightMode = false;
            }
        }

        /// <summary>
        /// Picks the shared .dae model; this sets the Filter of openFileDialog1, which
        /// button17_Click also uses and sets again before showing it.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "dae模型|*.dae";
            if (openFileDialog1.ShowDialog()==DialogResult.OK)
            {
                ShareModePathtextBox2.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Keeps isShare3dModel in step with the checkbox; createmodelkmz reads the field to choose
        /// between one shared model and a model per row.
        /// </summary>
        private void ShareModelcheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (ShareModelcheckBox1.Checked == true)
            {
                isShare3dModel = true;
            }
            else
            {
                isShare3dModel = false;
            }
        }

        /// <summary>
        /// Checks every column in the name list.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                IconNameColumns.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Inverts each check in the name list, so checked columns become unchecked and the rest
        /// become checked.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i)==true)
                {
                    IconNameColumns.SetItemChecked(i, false);
                }
                else
                {
                    IconNameColumns.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Checks every column in the description-text list.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                
                    IconInnerTextColumns.SetItemChecked(i, true);

            }
        }

        /// <summary>
        /// Inverts each check in the description-text list.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    IconInnerTextColumns.SetItemChecked(i, false);
                }
                else
                {
                    IconInnerTextColumns.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Checks every column in the picture list.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {

                IconInnerImageColumns.SetItemChecked(i, true);

            }
        }

        /// <summary>
        /// Inverts each check in the picture list.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    IconInnerImageColumns.SetItemChecked(i, false);
                }
                else
                {
                    IconInnerImageColumns.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Opens the about window without blocking, then shows a sample offset: 0.00824 km at
        /// bearing 84.15° from 116.135421,38.726328 gives roughly 116.1355157,38.7263357.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            关于 guanyu = new 关于();
            guanyu.Show();
            MessageBox.Show(ConvertDistanceToLogLat(0.00824f,"116.135421,38.726328",84.15));
        }

        /// <summary>
        /// 计算两点位置的距离，返回两点的距离，单位 km
        /// </summary>
        /// <param name="lat1">第一点纬度</param>
        /// <param name="lng1">第一点经度</param>
        /// <param name="lat2">第二点纬度</param>
        /// <param name="lng2">第二点经度</param>
        /// <returns></returns>
        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
	        // The formula is the haversine great-circle distance, which expects the four rad
	        // results in radians; the result takes the unit of EARTH_RADIUS.
	        double radLat1 = rad(lat1);
	        double radLng1 = rad(lng1);
	        double radLat2 = rad(lat2);
	        double radLng2 = rad(lng2);
	        double a = radLat1 - radLat2;
	        double b = radLng1 - radLng2;
	        double result = 2*Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a/2),2) + Math.Cos(radLat1)*Math.Cos(radLat2)*Math.Pow(Math.Sin(b/2),2)));
	        result = result * EARTH_RADIUS;
	        // Rounds to four decimal places, e.g. 12.345678 becomes 12.3457.
	        result = Math.Round(result * 10000) / 10000;
	        return result;
        }


        private string ConvertDistanceToLogLat(float distance,string logLatPtStr,double angle)
        {
            // Accepts "lon,lat" with optional surrounding parentheses, e.g. "(116.1,38.7)"; one
            // degree of latitude is taken as 111 km, and a degree of longitude shrinks by the
            // cosine of the latitude.
            string[] tempLogLatArr = logLatPtStr.Split(',');                //根据半径,经纬度用勾股定理确定经纬度//
            double tempLog = Convert.ToDouble(tempLogLatArr[0].Replace("(", ""));
            double tempLat = Convert.ToDouble(tempLogLatArr[1].Replace(")", ""));
            // The angle is a bearing clockwise from north: its sine gives the east share and its
            // cosine the north share; at 90° the whole distance goes to longitude and latitude is
            // unchanged.
            double tempLogNew = tempLog + (distance * (Math.Sin(angle * Math.PI / 180)) / (111 * Math.Cos((tempLat * Math.PI) / 180)));
            double tempLatNew = tempLat + (distance * (Math.Cos(angle * Math.PI / 180)) / 111);
            return tempLogNew + "," + tempLatNew;
        }

        /// <summary>
        /// Same flat offset as the overload above, but on separate longitude and latitude strings
        /// with no parenthesis stripping.
        /// </summary>
        private string ConvertDistanceToLogLat(float distance, string logPtStr,string LatPtStr, double angle,bool isdfm)
        {
            if (isdfm)
            {
                // With isdfm the inputs first pass through dmf2d, whose text result is then parsed
                // as a double.
                double tempLog = Convert.ToDouble(dmf2d(logPtStr));
                double tempLat = Convert.ToDouble(dmf2d(LatPtStr));
                double tempLogNew = tempLog + (distance * (Math.Sin(angle * Math.PI / 180)) / (111 * Math.Cos((tempLat * Math.PI) / 180)));
                double tempLatNew = tempLat + (distance * (Math.Cos(angle * Math.PI / 180)) / 111);
                // The trailing ",0" gives a lon,lat,altitude triple in the form KML coordinates
                // take.
                return tempLogNew + "," + tempLatNew +",0";
            }
            else
            {
                
                double tempLog = Convert.ToDouble(logPtStr);  
                double tempLat = Convert.ToDouble(LatPtStr);  
                double tempLogNew = tempLog + (distance * (Math.Sin(angle * Math.PI / 180)) / (111 * Math.Cos((tempLat * Math.PI) / 180)));
                double tempLatNew = tempLat + (distance * (Math.Cos(angle * Math.PI / 180)) / 111);
                return tempLogNew + "," + tempLatNew +",0";
                
            }
        }

        /// <summary>
        /// Formats a decimal degree value as degrees, minutes and seconds text.
        /// </summary>
        private string ConvertLogLatToString(double lon)
        {
            string lonstring = null;
            // Worked example: 113.26488380265918 gives 113°, then 0.2648838…×60 = 15.893 gives
            // 15′, then 0.893×60 = 53.58 rounds to 54″, so "113°15′54″".
            string tempsensor = lon.ToString(); //113.26488380265918
            string[] divlon = tempsensor.Split('.');
            lonstring += divlon[0] + "°";
            double temp1 = (lon - Convert.ToDouble(divlon[0])) * 60;
            string[] aa = temp1.ToString().Split('.');
            lonstring += aa[0] + "′";

            // When the minutes come out whole there is no fraction part, and the seconds are left
            // off, e.g. 10.5 gives "10°30′".
            if (aa.Length > 1)
            {
                double res = Math.Round((temp1 - Convert.ToDouble(aa[0])) * 60, 0);

                lonstring += res.ToString() + "″";
                
            }
            
            return lonstring;
        }

        /// <summary>
        /// Batch-converts every .csv under a chosen folder, subfolders included.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            
            
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            { 
                // The six lists are emptied first so that bridge lines join only the tables of
                // this run.
                foreach (System.Collections.ArrayList list in new[] { firstxlsname, firstlon, firstlat, startlon, startlat, xlsnametag }) list.Clear();//断点线只连本次的表格
                searthcsvtokml(folderBrowserDialog1.SelectedPath);
                
            }  
        }


        /// <summary>
        /// Recursively converts each .xls in a folder and then its subfolders, files before
        /// subfolders; ".xlsx" names do not end with ".xls" and are skipped.
        /// </summary>
        public void searthxlstokml(string filefoldera)
        {

            DirectoryInfo fileinfo = new DirectoryInfo(filefoldera);
            FileInfo[] files = fileinfo.GetFiles();
            foreach (FileInfo mfile in files)
            {
                if (mfile.FullName.ToLower().EndsWith(".xls"))
                {
                    // openxls loads the file into the form's state, and the writers called after
                    // it run on that loaded data.
                    this.openxls(mfile.FullName);

                    //kml上的点
                    if (checkBox2.Checked)
                    {
                        
                       // Points go to a KML beside the source with the same base name, e.g. a.xls
                       // gives a.kml.
                       this.createpoint(Path.ChangeExtension(mfile.FullName, ".kml"));
                    }
                 

                    //断点线
                    if (isconnectotherline.Checked == true)
                    {
                        // The bridge writer gets only the folder; segment and line outputs get the
                        // base name plus 线段 or 线条, e.g. a线段.kml.
                        createbridge(System.IO.Path.GetDirectoryName(mfile.FullName));
                    }

                    //线段
                    if (checkBox4.Checked)
                    {
                        createlinesegment(System.IO.Path.GetDirectoryName(mfile.FullName) + "//" + System.IO.Path.GetFileNameWithoutExtension(mfile.FullName) + "线段" + ".kml");


                    }

                    //连续的线条
                    if (checkBox3.Checked)
                    {
                        this.creatline(    System.IO.Path.GetDirectoryName(mfile.FullName) + "//" + System.IO.Path.GetFileNameWithoutExtension(mfile.FullName) + "线条" +  ".kml");
                    }

                    // xlscount is never reset here, so the count on button16 keeps rising across
                    // batches.
                    xlscount++;
                    button16.Text = xlscount.ToString();
                }

            }
            // Subfolders are handled depth-first after all files of the current folder.
            DirectoryInfo[] folders = fileinfo.GetDirectories();
            foreach (DirectoryInfo sfolder in folders)
            {
                searthxlstokml(sfolder.FullName);
            }

        }


        /// <summary>
        /// The .csv twin of searthxlstokml: same order of writers and the same recursion, but
        /// loading through opencsv.
        /// </summary>
        public void searthcsvtokml(string filefoldera)
        {

            DirectoryInfo fileinfo = new DirectoryInfo(filefoldera);
            FileInfo[] files = fileinfo.GetFiles();
            foreach (FileInfo mfile in files)
            {
                
                if (mfile.FullName.ToLower().EndsWith(".csv"))
                {
                    this.opencsv(mfile.FullName);

                    //kml上的点
                    if (checkBox2.Checked)
                    {
                       this.createpoint(Path.ChangeExtension(mfile.FullName, ".kml"));
                    }


                    //断点线
                    if (isconnectotherline.Checked == true)
                    {
                        createbridge(System.IO.Path.GetDirectoryName(mfile.FullName));
                    }

                    //线段
                    if (checkBox4.Checked)
                    {
                        createlinesegment(System.IO.Path.GetDirectoryName(mfile.FullName) + "//" + System.IO.Path.GetFileNameWithoutExtension(mfile.FullName) + "线段" + ".kml");


                    }

                    //连续的线条
                    if (checkBox3.Checked)
                    {
                        this.creatline(System.IO.Path.GetDirectoryName(mfile.FullName) + "//" + System.IO.Path.GetFileNameWithoutExtension(mfile.FullName) + "线条" + ".kml");
                    }
                    xlscount++;
                    button16.Text = xlscount.ToString();
                }

            }
            DirectoryInfo[] folders = fileinfo.GetDirectories();
            foreach (DirectoryInfo sfolder in folders)
            {
                searthcsvtokml(sfolder.FullName);
            }

        }

        /// <summary>
        /// Loads one .xls or .csv into the grid and rebuilds every column selector from its
        /// headers.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
             
              // The list box is cleared each time the button is pressed, before the file dialog is
              // shown.
              listBox1.Items.Clear();
              openFileDialog1.Filter = "EXCEL文件|*.xls|CSV文件|*.csv";
              if (openFileDialog1.ShowDialog() == DialogResult.OK)
              {
                  filename = openFileDialog1.FileName;
                  // The extension is compared in lower case, so ".XLS" and ".CSV" load too.
                  if (filename.ToLower().EndsWith(".xls"))
                  {
                      GetDataFromExcelWithAppointSheetName(filename);
                      
                  }
                  else if (filename.ToLower().EndsWith(".csv"))
                  {
                      // GetDataSetFromCSV is given the folder and the bare file name separately.
                      GetDataSetFromCSV(Directory.GetParent(filename).ToString(), Path.GetFileName(filename));
                  }
                

                  //列名字标识的KML中的下拉列表控件增加列名字

                  ((DataTable)dataGridView1.DataSource).Columns.Add("无"); 
                    // The grid now ends with the added 无 column; the selectors are emptied first
                    // so that headers from an earlier file do not remain.
                    NormalIconScalcomboBox6.Items.Clear();
                    NormalIconColorcomboBox7.Items.Clear();
                    NormalIconHrefcomboBox5.Items.Clear();
                    NormalLabelColorcomboBox1.Items.Clear();
                    NormalLabelScalcomboBox3.Items.Clear();
                    NormalLineColorcomboBox13.Items.Clear();
                    NormalLineColorcomboBox13.Items.Clear();
                    NormalLineScalecomboBox12.Items.Clear();
                    HighlightIconColorcomboBox9.Items.Clear();
                    HighlightIconHrefcomboBox4.Items.Clear();
                    HighlightIconScalecomboBox8.Items.Clear();
                    HighlightLabelColorcomboBox11.Items.Clear();
                    HighlightLabelScalecomboBox10.Items.Clear();
                    HighlightLineColorcomboBox15.Items.Clear();
                    HightlightLineScalecomboBox14.Items.Clear();
                    targetexcelnamecomboBox1.Items.Clear();
                    LatitudeColumncomboBox1.Items.Clear();
                    LongitudeColumncomboBox1.Items.Clear();
                    LatitudeColumncomboBox2.Items.Clear();
                    LongitudeColumncomboBox2.Items.Clear();
                    IconNameColumns.Items.Clear();
                    IconInnerTextColumns.Items.Clear();
                    IconInnerImageColumns.Items.Clear();
                    ModelColumnscomboBox1.Items.Clear();


                  // Every selector gets the same headers in grid order, so a selected index is
                  // also a grid column index, as createmodelkmz relies on when it indexes
                  // dataGridView1.
                  for (int i = 0; i < dataGridView1.Columns.Count; i++)
                  {
                      DatagridViewHeadText.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      NormalIconScalcomboBox6.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      NormalIconColorcomboBox7.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      NormalIconHrefcomboBox5.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      NormalLabelColorcomboBox1.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      NormalLabelScalcomboBox3.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      NormalLineColorcomboBox13.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      NormalLineScalecomboBox12.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      HighlightIconColorcomboBox9.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      HighlightIconHrefcomboBox4.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      HighlightIconScalecomboBox8.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      HighlightLabelColorcomboBox11.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      HighlightLabelScalecomboBox10.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      HighlightLineColorcomboBox15.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      HightlightLineScalecomboBox14.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      targetexcelnamecomboBox1.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      LatitudeColumncomboBox1.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      LongitudeColumncomboBox1.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                      LatitudeColumncomboBox2.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                      LongitudeColumncomboBox2.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());

                           IconNameColumns.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                           IconInnerTextColumns.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                           IconInnerImageColumns.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                           ModelColumnscomboBox1.Items.Add(dataGridView1.Columns[i].HeaderCell.Value.ToString());
                    }
                  
                    // The last index is the added 无 column, so each of these selectors starts out
                    // pointing at that column, e.g. with 5 data columns plus 无 the index is 5.
                    LatitudeColumncomboBox1.SelectedIndex = dataGridView1.Columns.Count-1;
                    LongitudeColumncomboBox1.SelectedIndex =dataGridView1.Columns.Count-1;

                    NormalIconColorcomboBox7.SelectedIndex = dataGridView1.Columns.Count - 1;
                    NormalIconHrefcomboBox5.SelectedIndex = dataGridView1.Columns.Count - 1;
                    NormalIconScalcomboBox6.SelectedIndex = dataGridView1.Columns.Count - 1;

                    NormalLabelColorcomboBox1.SelectedIndex = dataGridView1.Columns.Count - 1;
                    NormalLabelScalcomboBox3.SelectedIndex = dataGridView1.Columns.Count - 1;

                    HighlightIconColorcomboBox9.SelectedIndex = dataGridView1.Columns.Count - 1;
                    HighlightIconHrefcomboBox4.SelectedIndex = dataGridView1.Columns.Count - 1;
                    HighlightIconScalecomboBox8.SelectedIndex = dataGridView1.Columns.Count - 1;

                    HighlightLabelColorcomboBox11.SelectedIndex = dataGridView1.Columns.Count - 1;
                    HighlightLabelScalecomboBox10.SelectedIndex = dataGridView1.Columns.Count - 1;

                    NormalLineColorcomboBox13.SelectedIndex = dataGridView1.Columns.Count - 1;
                    NormalLineScalecomboBox12.SelectedIndex = dataGridView1.Columns.Count - 1;

                    HighlightLineColorcomboBox15.SelectedIndex = dataGridView1.Columns.Count - 1;
                    HightlightLineScalecomboBox14.SelectedIndex = dataGridView1.Columns.Count - 1;


                    ModelColumnscomboBox1.SelectedIndex = dataGridView1.Columns.Count - 1;

                    
                  
                    
                    
                  //导入数据成功标识
                  isXlsFileOpen = true;
              
                    
              }

            
        }

        /// <summary>
        /// The chosen colour is kept only as the button's BackColor.
        /// </summary>
        private void NormalLineColorButton8_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog()==DialogResult.OK)
            {
                NormalLineColorButton8.BackColor = colorDialog1.Color;
            }
            
        }

        /// <summary>
        /// Same as above for the highlight line colour.
        /// </summary>
        private void HighLightLineColorbutton9_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                HighLightLineColorbutton9.BackColor = colorDialog1.Color;
            }
            
        }

        private void LatitudeColumncomboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        public string creatpolygonStyle(string id, string linecolor, string linewidth, string polystylecolor)
        {
            
            // linecolor and polystylecolor go into KML color elements, which KML reads as aabbggrr
            // hex.
            return String.Format(@"<Style id=""{0}""><LineStyle><color>{1}</color><width>{2}</width></LineStyle><PolyStyle><color>{3}</color></PolyStyle></Style>",id,linecolor,linewidth,polystylecolor);
        }

        public string creatpolygonplacemark(string pname, string pdesc,string styleurl ,string altmode, string coordnates)
        {
            
            // styleurl must match the id given to creatpolygonStyle, since "#" is prefixed here;
            // coordinates is the ring's text of lon,lat,alt triples, and a KML LinearRing repeats
            // its first point at the end.
            return String.Format(@"<Placemark><name>{0}</name><description>{1}</description><styleUrl>#{2}</styleUrl><Polygon><extrude>1</extrude><tessellate>1</tessellate><altitudeMode>{3}</altitudeMode><outerBoundaryIs><LinearRing><coordinates>{4}</coordinates></LinearRing></outerBoundaryIs></Polygon></Placemark>",pname, pdesc, styleurl, altmode, coordnates);
        }

        public void getcoordinatesfromgrid(DataGridView dgv,int row)
        {

            
        }
   
       //<summary>
       //求任意多边形质心
       //</summary>
       //<param name="p">节点信息数组P.X顶点X坐标P.Y顶点Y坐标</param>
       //<param name="n">节点数，个数必须大于等于3，否则提示错误。</param>
       //<param name="Centroid">传出的质心坐标</param>
       //<param name="area">传出的多边形面积</param>
       //<param name="length">传出的多边形周长</param>
       //<returns>质心计算成功返回0，当n小于3时返回1，面积为0时返回2。</returns>
       private int polyCentriod(PointF[] p, int n, ref PointF Centroid, ref float area, ref float length)
        {
            // The loop pairs each vertex j with the one before it, i, starting from the last one,
            // so the closing edge from n−1 to 0 is included.
            int i, j;
            float temp;
            float sumX = 0;   //连加X质心平均值
            float sumY = 0;   //连加Y质心平均值
            float sumArea = 0;   //连加面积和
            float length_ = 0;
            // Fewer than three vertices returns 1 with Centroid, area and length untouched.
            if (n < 3) return 1;   //检测输入的节点数，个数必须大于等于3，否则提示错误。
            i = n - 1;  //顶点数n为 n-1

            for (j = 0; j < n; j++)
            {
                // temp is the cross product of the edge's endpoints; summed over the edges it
                // gives twice the signed area (shoelace formula).
                temp = p[i].X * p[j].Y - p[j].X * p[i].Y;
                sumArea = sumArea + temp;

                sumX = sumX + (p[j].X + p[i].X) * temp;
                sumY = sumY + (p[j].Y + p[i].Y) * temp;
                //计算周长
                length_ += Convert.ToSingle(Math.Sqrt( Convert.ToDouble((p[j].X - p[i].X) * (p[j].X - p[i].X) + (p[j].Y - p[i].Y) * (p[j].Y - p[i].Y))));
                i = j;
            }

           
            // The sign of area follows the vertex order and is made positive only on success.
            area = sumArea / 2;
            if (sumArea != 0)
            {
                // Dividing by 3×sumArea equals the usual 6×area. Unit square
                // (0,0),(1,0),(1,1),(0,1): sumArea 2, sumX 3, sumY 3, so the centroid is
                // (0.5,0.5), area 1 and length 4.
                Centroid.X = (float)(sumX / (3 * sumArea));
                Centroid.Y = (float)(sumY / (3 * sumArea));
                length=length_;
                if (area < 0)
                {
                    area = -area;
                }
                return 0;
            }
            // A zero-area polygon, such as collinear points, returns 2 with area set to 0 and
            // Centroid and length left unchanged.
            return 2;
        }

        /// <summary>
        /// Runs on both checking and unchecking; when isreg is false the box is forced back to
        /// unchecked.
        /// </summary>
        private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            if (isreg==true)
            {
                MessageBox.Show("已经去除广告");
            }
            else
            {
                checkBox1.Checked = false;
                MessageBox.Show("无法去除广告，只有注册版本才能生成不带广告的kml文件");
            }
        }

      


        /// <summary>
        /// Keeps isSameColumn in step with the radio button; the radio button raises this event
        /// when it loses its check too, so the field also turns false.
        /// </summary>
        private void InSameColumnradioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (InSameColumnradioButton.Checked==true)
            {
                isSameColumn = true;
            }
            else
            {
                isSameColumn = false;
            }
        }
        /// <summary>
        /// Keeps isSameColumAndName in step with the radio button in the same way.
        /// </summary>
        private void InSameColumnradioButtonAndName_CheckedChanged(object sender, EventArgs e)
        {
            if (InSameColumnradioButtonAndName.Checked == true)
            {
                isSameColumAndName = true;
            }
            else
            {
                isSameColumAndName = false;
            }
        }

        /// <summary>
        /// Keeps isSameRow in step with the radio button in the same way.
        /// </summary>
        private void InSameRowradioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (InSameRowradioButton2.Checked == true)
            {
                isSameRow = true;
            }
            else
            {
                isSameRow = false;
            }
        }

        /// <summary>
        /// Keeps isinsamexls in step with the radio button in the same way.
        /// </summary>
        private void radioButton1isinsamexls_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1isinsamexls.Checked==true)
            { 
                isinsamexls = true;
               
            }
            else
            {
                isinsamexls = false;
              
            }
        }

        
       
       
    }
}
