/*
 * Builds KML line files from the rows of dataGridView1, merges an Access table into that grid
 * beside the sheet columns, and handles several small option controls. createlinewithdialog copies
 * combo-box indexes into shared fields. It then walks the grid in up to three layouts, adds
 * placemark text to linecolcet and style text to linestyletxt, and writes one .kml file. The
 * Access helpers all share the form's conn object: each one sets its connection string and opens
 * it on every call. The table and column names they return fill the combo boxes that drive the
 * merge in button29_Click. After the grid's data source is replaced,
 * initializeSettingFromDataGridView is called so the settings follow the new columns.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management;
using ACCESS连接类;
using System.Data.OleDb;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds one KML document of line placemarks from dataGridView1 and asks where to save it.
        /// The flags isSameColumn, isinsamexls and isSameRow are each tested separately, so more
        /// than one layout can add placemarks in the same run. button4 is disabled while the method
        /// works and enabled again after the save dialog closes.
        /// </summary>
        private void createlinewithdialog()
        {
            // When cantuse is set, a message is shown and the method returns before any field or
            // control is touched.
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }
            button4.Enabled = false;
            // Non-numeric text in textBox1 or textBox6 makes Convert.ToInt32 throw a
            // FormatException.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            // textBox6 holds a 1-based row number and is turned into a 0-based index. The loops
            // below then start one row earlier, at LonLatStartRow - 1. For example, 3 in textBox6
            // gives LonLatStartRow 2, and the first row read is index 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            // Each SelectedIndex is used directly as a grid column index, so every combo box must
            // list its items in the grid's column order. A combo box with nothing selected gives
            // -1.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;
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

            //线属性
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            LineHight = comboBoxLineHight.SelectedIndex;

            // LonLatColumn is the column whose cells hold a whole coordinate list, and
            // LineHightMode is the column that gives each placemark's altitude mode. Only the
            // isinsamexls layout reads either of them.
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;
            LineHightMode = comboBox1LineMode.SelectedIndex;

            // These lists and string accumulators are fields, so they are reset here. Without the
            // reset, a second run would add the previous file's placemarks and styles to the new
            // one.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";


            sameicon = true;

            int i;
            /////////////////////读取图层名称/////////////
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());
                }
            }
            /////////////////////读取图文描述/////////////
            int k;
            for (k = 0; k < IconInnerTextColumns.Items.Count; k++)
            {
                if (IconInnerTextColumns.GetItemChecked(k))
                {
                    pointdescriptionarray.Add(k.ToString());
                }
            }
            /////////////////////读取照片名称/////////////
            int m;
            for (m = 0; m < IconInnerImageColumns.Items.Count; m++)
            {
                if (IconInnerImageColumns.GetItemChecked(m))
                {
                    pointpicturearray.Add(m.ToString());
                }
            }

            string kmldescription = "";
            // Without registration, advertisement starts the description text. The two
            // point-to-point layouts never clear kmldescription, so in those layouts every
            // placemark carries it.
            if (!isreg)
            {
                kmldescription += advertisement;
            }

            int a, j, n;
            string savepath;
            // Consecutive rows form the segments: row a is joined to row a + 1. N coordinate rows
            // give N - 1 two-point lines, each named "<name of a>到<name of a+1>". The bound
            // RowCount - 2 keeps a + 1 at most RowCount - 2; with RowCount 6, a runs up to 3 and a
            // + 1 up to 4.
            if (isSameColumn)
            {
                for (a = LonLatStartRow - 1; a < dataGridView1.RowCount - 2; a++)
                {

                    // A segment is written only when row a has a longitude and row a + 1 has a
                    // non-blank longitude and latitude.
                    if (dataGridView1[LongitudeColumn, a].Value != null && dataGridView1[LongitudeColumn, a + 1].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, a + 1].Value.ToString().Trim() != "")
                    {
                        // Both ends take the same height from LineHightNumbericUpdown. Each point
                        // is written as lon,lat,height, the KML coordinate tuple order, and the
                        // two tuples are separated by a space. Every segment refers to the shared
                        // style #lineshare, which is built further down.
                        kmldata = conplacemarkname +
                            creatpointname(a) + "到" + creatpointname(a + 1)
                            + condescriptiontxt + kmldescription + "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                             dataGridView1[LongitudeColumn, a].Value.ToString() + "," + dataGridView1[LatitudeColumn, a].Value.ToString() + "," + LineHightNumbericUpdown.Value + " " +
                             dataGridView1[LongitudeColumn, a + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, a + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value + lineplaceend; ;
                        linecolcet += kmldata;
                    }
                }
            }
   
            // In this layout each row becomes one placemark, and its coordinates text is copied
            // unchanged from LonLatColumn. The cell must therefore already hold KML coordinate
            // tuples.
            if (isinsamexls)
            {
                ////////////////////////线坐标列经纬度值是在逗号分开的同一单格里
                for (j = LonLatStartRow - 1; j < dataGridView1.RowCount; j++)
                {
                    if (dataGridView1[LonLatColumn, j].Value != null && dataGridView1[LonLatColumn, j].Value.ToString().Trim() != "")
                    {
                        // Each checked column is appended; the text is cleared after each row,
                        // so only the first row also carries the notice.
                        for (n = 0; n < pointdescriptionarray.Count; n++)
                        {
                            // Each checked column adds <hr>header:value</hr>. With columns Name
                            // and Type checked and values A and B, the text is
                            // <hr>Name:A</hr><hr>Type:B</hr>.
                            kmldescription += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[n])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[n]), j].Value.ToString() + "</hr>";
                        }
                        // Each row gets its own style id, "linestyle" followed by the row index,
                        // built from that row's color and width cells and added with +=. If
                        // isSameColumn or isSameRow is also set, the assignment further down
                        // replaces these per-row styles with the single lineshare style.
                        linestyletxt += cr.creatlinearraystyle("linestyle" + j.ToString(), dataGridView1[NormalLineColor, j].Value.ToString(), dataGridView1[NormalLineScale, j].Value.ToString(), dataGridView1[HighlightLineColor, j].Value.ToString(), dataGridView1[HighlightLineScale, j].Value.ToString());
                        // conplacemarkname, condescriptiontxt, conaltitudemode, linemodend and
                        // lineplaceend are text fragments placed around the row values. The row's
                        // LineHightMode cell supplies the altitude mode, and the styleUrl matches
                        // the id created on the line above.
                        kmldata = conplacemarkname + creatpointname(j) + condescriptiontxt + kmldescription + "</description><styleUrl>#linestyle" + j.ToString() + conaltitudemode + dataGridView1[LineHightMode, j].Value.ToString() + linemodend +
                             dataGridView1[LonLatColumn, j].Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                        kmldescription = "";
                    }

                }
            }

                // Each qualifying row gives one two-point line, from its start longitude and
                // latitude columns to endLongitudeColumn and endLatitudeColumn. The line is named
                // by creatpointname for that row alone.
                if (isSameRow)
                {
                    for (a = LonLatStartRow - 1; a < dataGridView1.RowCount; a++)
                    {

                        // A row is skipped when its start longitude is null or blank, or its start
                        // latitude is blank.
                        if (dataGridView1[LongitudeColumn, a].Value != null && dataGridView1[LongitudeColumn, a].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, a].Value.ToString().Trim() != "")
                        {
                            kmldata = conplacemarkname +
                                creatpointname(a)
                                + condescriptiontxt + kmldescription + "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                                 dataGridView1[LongitudeColumn, a].Value.ToString() + "," + dataGridView1[LatitudeColumn, a].Value.ToString() + "," + LineHightNumbericUpdown.Value + " " +
                                 dataGridView1[endLongitudeColumn, a].Value.ToString() + "," + dataGridView1[endLatitudeColumn, a].Value.ToString() + "," + LineHightNumbericUpdown.Value + lineplaceend; ;
                            linecolcet += kmldata;
                        }
                    }
                }

                if (isSameColumn || isSameRow)
                {
					// Both point-to-point layouts share this one style, whose id lineshare matches
					// their styleUrl. Its colors come from the two color buttons' BackColor
					// through ToHexColor, and its widths come from the two spinners.
					linestyletxt = cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
                }

                // Cancelling the dialog writes nothing. The accumulated fields keep their text
                // until the next run resets them.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    savepath = saveFileDialog1.FileName;
                    // The != test is ordinal and case-sensitive: "route" becomes "route.kml", and
                    // "route.KML" becomes "route.KML.kml".
                    if (Path.GetExtension(savepath) != ".kml")
                    {
                        savepath += ".kml";
                    }
                    // The document name is the chosen file name without its extension. Styles are
                    // written before the placemarks, followed by the closing Document and kml
                    // tags. File.WriteAllText replaces any existing file.
                    File.WriteAllText(savepath, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");

                }
                button4.Enabled = true;
        }
        /// <summary>
        /// The state of this box is passed as the last argument of ConvertDistanceToLogLat in
        /// button34_Click.
        /// </summary>
        private void checkBox5DMS_CheckedChanged(object sender, EventArgs e)
        {
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                checkBox5DMS.Checked = false;
                return;
            }
        }

        /// <summary>
        /// Every running process named EXCEL is asked to close its main window, not only the ones
        /// this form started. When CloseMainWindow returns false, as it does for a process with no
        /// main window, that process is killed at once.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (Process i in Process.GetProcessesByName("EXCEL"))
            {
                if (!i.CloseMainWindow())
                {
                    i.Kill();
                }
            }
        }

        private void PTKcheckBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                PTKcheckBox5.Checked = false;
                return;
            }
            // PTK and RTK are kept opposite. Setting RTK raises its handler, which sets PTK to the
            // value it already has, so no further event fires and the pair settles after one
            // round.
            RTKcheckBox5.Checked = !PTKcheckBox5.Checked;
        }

        private void RTKcheckBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                RTKcheckBox5.Checked = false;
                return;
            }
            PTKcheckBox5.Checked = !RTKcheckBox5.Checked;
        }

        private void Level3numericUpDown8_ValueChanged(object sender, EventArgs e)
        {
            // Level3's maximum stays two Level3 increments below Level4's value. For example,
            // Level4 at 10 with increment 1 caps Level3 at 8.
            Level3numericUpDown8.Maximum = Level4numericUpDown6.Value - 2 * Level3numericUpDown8.Increment;
        }

        private void Level2numericUpDown10_VisibleChanged(object sender, EventArgs e)
        {
            // This runs only when Level2's visibility changes. It caps Level2 two Level3
            // increments below Level3's current value.
            Level2numericUpDown10.Maximum = Level3numericUpDown8.Value - 2 * Level3numericUpDown8.Increment;
        }

        private void Level1numericUpDown9_ValueChanged(object sender, EventArgs e)
        {
            // This sets Level1's value, not its maximum, so any change snaps it to Level2 minus
            // two Level2 increments; Level2 at 6 with increment 1 gives 4. The second ValueChanged
            // event raised by this assignment writes the same value again, so it stops there.
            Level1numericUpDown9.Value = Level2numericUpDown10.Value - 2 * Level2numericUpDown10.Increment;
        }

        /// <summary>
        /// Each of these button handlers keeps the color picked in the shared colorDialog1 as its
        /// own button's BackColor, and Cancel leaves it unchanged. Because the dialog is shared, it
        /// opens on whatever color was last picked for any button.
        /// </summary>
        private void button20_Click_1(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button20.BackColor = colorDialog1.Color;
            }
        }

        private void button21_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button21.BackColor = colorDialog1.Color;
            }
        }

        private void button22_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button22.BackColor = colorDialog1.Color;
            }
        }

        private void button23_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button23.BackColor = colorDialog1.Color;
            }
        }

        private void button24_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button24.BackColor = colorDialog1.Color;
            }
        }

        private void button25_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button25.BackColor = colorDialog1.Color;
            }
        }

        private void button26_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button26.BackColor = colorDialog1.Color;
            }
        }

        private void button27_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                button27.BackColor = colorDialog1.Color;
            }
        }
        #region ACCESS通用查询
        //获取表名
        public string[] GetShemaTableName(string database_path, string database_password)
        {
            try
            {
                // The Tables restriction array is catalog, schema, name, type. Setting only the
                // type to TABLE leaves out views and system tables.
                conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + database_path + ";Jet OLEDB:Database Password=" + database_password;
                conn.Open();
                DataTable SchemaTable = new DataTable();
                SchemaTable = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
                int varTCount = SchemaTable.Rows.Count;
                string[] strTableNames = new string[varTCount];
                int varIndex = SchemaTable.Columns.IndexOf("TABLE_NAME");
                //存储读取出来的表
                for (int i = 0; i < varTCount; i++)
                {
                    DataRow varRow = SchemaTable.Rows[i];
                    // The names keep the row order of the schema table.
                    strTableNames[i] = varRow.ItemArray.GetValue(varIndex).ToString();
                }
                return strTableNames;
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                // Only OleDbException is caught, and it returns null; any other failure
                // propagates. The caller binds the result as a DataSource.
                MessageBox.Show("指定的限制集无效:/n" + e.Message);//以异常信息为对话框标题显示输出问题
                return null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        public string[] GetTableColumn(string database_path, string varTableName, string database_password)
        {
            DataTable Columns = new DataTable();
            try
            {
                conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + database_path + ";Jet OLEDB:Database Password=" + database_password;
                conn.Open();
                // The table name is the third restriction value, so only that table's columns are
                // returned.
                Columns = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, new Object[] { null, null, varTableName, null });

                int var_Columns = Columns.Rows.Count;
                string[] columns = new string[var_Columns];
                int var_ColumnsIndex = Columns.Columns.IndexOf("COLUMN_NAME");
                int var_OrdinalIndex = Columns.Columns.IndexOf("ORDINAL_POSITION");
                // Noting that Access databases are not zero-based, so need to -1.
                for (int i = 0; i < var_Columns; i++)
                {
                    DataRow var_ColumnRow = Columns.Rows[i];
                    // Each name goes to the slot given by its position, so the result follows
                    // column order, not the row order of the schema table. Rows read as B(2),
                    // A(1), C(3) fill the array as A, B, C.
                    int var_OrdinalPos = System.Convert.ToInt32(var_ColumnRow[var_OrdinalIndex]) - 1;
                    columns[var_OrdinalPos] = var_ColumnRow.ItemArray.GetValue(var_ColumnsIndex).ToString();
                }
                return columns;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 获取表结构返回数据表格
        /// </summary>
        /// <param name="database_path">数据库路径</param>
        /// <param name="varTableName">数据表名</param>
        /// <param name="database_password">数据库密码</param>
        /// <returns></returns>
        public DataTable GetTableColumndt(string database_path, string varTableName, string database_password)
        {
            DataTable Columns = new DataTable();
            try
            {
                conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + database_path + ";Jet OLEDB:Database Password=" + database_password;
                conn.Open();
                // Unlike GetTableColumn, this returns the raw Columns schema table with one row
                // per column, in the order the provider gives.
                Columns = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, new Object[] { null, null, varTableName, null });
                return Columns;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion


        /// <summary>
        /// A chosen .mdb sets datapath and lists its tables in comboBox1database. On cancel,
        /// point.mdb in the startup folder is used instead and a message is shown. datapath stays
        /// set for the column, merge and SQL handlers below.
        /// </summary>
        private void button28_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "access文件|*.mdb";
            openFileDialog1.InitialDirectory = Application.StartupPath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                datapath = openFileDialog1.FileName;
                ConnDbForAcccess connDb = new ConnDbForAcccess(datapath);//左边数据表格
                comboBox1database.DataSource = GetShemaTableName(datapath, "");
                return;
            }
            datapath = Application.StartupPath + "\\point.mdb";
            ConnDbForAcccess connDb1 = new ConnDbForAcccess(datapath);//左边数据表格
            comboBox1database.DataSource = GetShemaTableName(datapath, "");
            MessageBox.Show("无法选择数据库，使用默认数据库，选择数据库功能为专业版本功能");
            return;
        }
        /// <summary>
        /// 把DataGridView里的数据转化为DataTable返回
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public DataTable GetDgvToTable(DataGridView dgv)
        {
            //创建一个没有列的空表
            DataTable dt = new DataTable();
            //把dgv存在的列依次添加到dt里面去 且数据类型都为string
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                // A DataColumn built from only a name is a string column, so every grid value is
                // stored as text under the grid column's Name.
                DataColumn dc = new DataColumn(dgv.Columns[i].Name.ToString());
                dt.Columns.Add(dc);

                // Before any data, one row holds every column's name; the merge reads the names
                // from row 0 and its data from row 1 on.
                if (i == 0)
                    dt.Rows.Add(dt.NewRow());
                dt.Rows[0][i] = dgv.Columns[i].Name.ToString();
            }
            
            //把数据添加表里去
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                DataRow newRow = dt.NewRow();
                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    // Convert.ToString turns a null cell into an empty string, so empty cells
                    // never put DBNull into the table.
                    newRow[j] = Convert.ToString(dgv.Rows[i].Cells[j].Value);
                }
                dt.Rows.Add(newRow);
            }
            return dt;
        }

        private void comboBox1database_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Both lists come from separate schema queries on the same table. The selection in
            // comboBox1name later names the database column used in button29_Click's Select
            // filter.
            checkedListBox1database.DataSource = GetTableColumn(datapath, comboBox1database.SelectedItem.ToString(), "");
            comboBox1name.DataSource = GetTableColumn(datapath, comboBox1database.SelectedItem.ToString(), "");
        }

        /// <summary>
        /// Joins the grid to the chosen Access table row by row. For each sheet row, the key in
        /// sheet column comboBox1.SelectedIndex is looked up in the database column named by
        /// comboBox1name. The matching database row and the sheet row are then placed side by side
        /// in dt1.
        /// </summary>
        private void button29_Click(object sender, EventArgs e)
        {
            // datashema[i] is used as the name of dtdatabase column i, so the position order from
            // GetTableColumn and the SELECT * column order are treated as the same.
            datashema = GetTableColumn(datapath, comboBox1database.Text.ToString(), "");
            dt1 = new DataTable();

            //////////////////////////横向拼接表格//////////////
            dtexcel = GetDgvToTable(dataGridView1);
            ConnDbForAcccess db = new ConnDbForAcccess(datapath);
            // Any ] in the table name is removed so that the name stays inside the bracketed
            // identifier.
            dtdatabase = db.SelectToDataTable("select * from [" + comboBox1database.Text.Trim().Replace("]", "") + "]");
            ///创建合并表结构
            int i;
            DataColumn dbcolumn;
            // Every database column is taken. The sheet loops stop at Count - 1 to leave out the
            // spare "无" column, which initializeSettingFromDataGridView adds back afterwards.
            for (i = 0; i < dtdatabase.Columns.Count; i++)
            {
                // The position index is appended to each name to keep merged column names unique.
                // For example, database columns ID and Name become "ID0" and "Name1", and with
                // three database columns the first sheet column's suffix is 3.
                dbcolumn = new DataColumn(datashema[i] + i.ToString(), System.Type.GetType("System.String"));
                dt1.Columns.Add(dbcolumn);
            }
            int k;
            DataColumn sheetcolumn;
            for (k = 0; k < dtexcel.Columns.Count - 1; k++)
            {
                // The sheet names are read from row 0 of dtexcel, the header row that
                // GetDgvToTable adds.
                sheetcolumn = new DataColumn(dtexcel.Rows[0][k].ToString() + (dtdatabase.Columns.Count + k).ToString(), System.Type.GetType("System.String"));
                dt1.Columns.Add(sheetcolumn);
            }
            //增加第一行
            drnew = dt1.NewRow();
            int m;
            for (m = 0; m < dtdatabase.Columns.Count; m++)
            {
                drnew[datashema[m].ToString() + m.ToString()] = dtdatabase.Rows[0][m].ToString();
            }
            int n;
            for (n = 0; n < dtexcel.Columns.Count - 1; n++)
            {
                drnew[dtexcel.Rows[0][n].ToString() + (dtdatabase.Columns.Count + n).ToString()] = dtexcel.Rows[0][n].ToString();
            }
            //增加第二行及以后
            int q, p, l;
            // q starts at 1 to skip the header row and stops one short of the last row, so the
            // grid's final row is never merged. With 5 dtexcel rows, q runs from 1 to 3.
            for (q = 1; q < dtexcel.Rows.Count - 1; q++)
            {
                // comboBox1's index picks the key column among the sheet columns.
                tempname = dtexcel.Rows[q][comboBox1.SelectedIndex].ToString();
                
                if (tempname.Trim() != "")
                {
                    // Single quotes are doubled so the value stays one string literal. A row that
                    // no database row matches is skipped like one with an empty key, and only the
                    // first match is used when there are several.
                    DataRow[] found = dtdatabase.Select(comboBox1name.Text  + "='" + tempname.Replace("'", "''") + "'");
                    if (found.Length == 0)
                        continue;
                    dr = found[0];
                    drnew = dt1.NewRow();
                    for (p = 0; p < dtdatabase.Columns.Count; p++)
                    {
                        // Values are copied by position: database column p goes to merged column
                        // p, and sheet column l goes to merged column (database column count + l).
                        drnew[p] = dr[p];
                    }
                    for (l = 0; l < dtexcel.Columns.Count - 1; l++)
                    {
                        drnew[dtdatabase.Columns.Count + l] = dtexcel.Rows[q][l];
                    }
                    dt1.Rows.Add(drnew);
                }
            }
            // The grid is bound to the merged table first, so that the settings are then rebuilt
            // from its new columns.
            dataGridView1.DataSource = dt1;
            initializeSettingFromDataGridView(dataGridView1);
        }

        private void tabPage21_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works like button28_Click but fills comboBox3; the selection in comboBox3 fills
        /// checkedListBox1 with that table's columns.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "access文件|*.mdb";
            openFileDialog1.InitialDirectory = Application.StartupPath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                datapath = openFileDialog1.FileName;
                ConnDbForAcccess connDb = new ConnDbForAcccess(datapath);//左边数据表格
                comboBox3.DataSource = GetShemaTableName(datapath, "");
                return;
            }
            datapath = Application.StartupPath + "\\point.mdb";
            ConnDbForAcccess connDb1 = new ConnDbForAcccess(datapath);//左边数据表格
            comboBox3.DataSource = GetShemaTableName(datapath, "");
            MessageBox.Show("无法选择数据库，使用默认数据库，选择数据库功能为专业版本功能");
            return;
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkedListBox1.DataSource = GetTableColumn(datapath, comboBox3.SelectedItem.ToString(), "");

        }

        /// <summary>
        /// Runs the SQL typed in textBox3SQL against datapath and shows the result in the grid. A
        /// failure shows the exception text. The settings are refreshed from the grid in either
        /// case.
        /// </summary>
        private void button31_Click(object sender, EventArgs e)
        {
            ConnDbForAcccess db = new ConnDbForAcccess(datapath);
            try
            {
                dataGridView1.DataSource = db.SelectToDataTable(textBox3SQL.Text);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.ToString());
            }
            initializeSettingFromDataGridView(dataGridView1);

        }

		private void button33_Click(object sender, EventArgs e)
		{
            int i;
            for (i = 0; i < checkedListBoxTable.Items.Count; i++)
            {
                checkedListBoxTable.SetItemChecked(i, true);
            }
		}

		/// <summary>
		/// Inverts the check state of each item.
		/// </summary>
		private void button32_Click(object sender, EventArgs e)
		{
			int i;
            for (i = 0; i < checkedListBoxTable.Items.Count; i++)
            {
                if (checkedListBoxTable.GetItemChecked(i))
                {
                    checkedListBoxTable.SetItemChecked(i, false);
                }
                else
                {
                    checkedListBoxTable.SetItemChecked(i, true);
                }
            }
		}

        /// <summary>
        /// Reads the same settings as createlinewithdialog plus modelHeadingIndex and resets the
        /// shared accumulators. It then rewrites the coordinates of each row in the grid in place.
        /// </summary>
        private void button34_Click(object sender, EventArgs e)
        {
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }

            CreatModelButton.Enabled = false;
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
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

            //线属性
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            modelHeadingIndex = modelHeadingcomboBox2.SelectedIndex;

            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            description = "";
            yyfg = "";
            kmldata = "";
            IconStyle = "";
            placemarkname = "";

            int i;
            /////////////////////读取图层名称/////////////
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());
                }
            }
            /////////////////////读取图文描述/////////////
            int k;
            for (k = 0; k < IconInnerTextColumns.Items.Count; k++)
            {
                if (IconInnerTextColumns.GetItemChecked(k))
                {
                    pointdescriptionarray.Add(k.ToString());
                }
            }
            /////////////////////读取照片名称/////////////
            int m;
            for (m = 0; m < IconInnerImageColumns.Items.Count; m++)
            {
                if (IconInnerImageColumns.GetItemChecked(m))
                {
                    pointpicturearray.Add(m.ToString());
                }
            }

            modelist.Clear();

            int a;
            // Rows from LonLatStartRow - 1 on that have a non-blank longitude are converted.
            // ConvertDistanceToLogLat receives 0.00824f, the row's longitude and latitude text,
            // 84.15, and the DMS flag.
            for (a = LonLatStartRow - 1; a < dataGridView1.RowCount; a++)
            {
                if (dataGridView1[LongitudeColumn, a].Value != null && dataGridView1[LongitudeColumn, a].Value.ToString().Trim() != "")
                {
                    oldLon = dataGridView1[LongitudeColumn, a].Value.ToString();
                    oldLat = dataGridView1[LatitudeColumn, a].Value.ToString();
                    newLonLat = ConvertDistanceToLogLat(0.00824f, oldLon, oldLat, 84.15, checkBox5DMS.Checked);

                    // The result is split on its comma: the first part replaces the longitude and
                    // the second replaces the latitude. Because the cells are overwritten,
                    // clicking again converts the already converted values once more.
                    dataGridView1[LongitudeColumn, a].Value = newLonLat.Split(',')[0];
                    dataGridView1[LatitudeColumn, a].Value = newLonLat.Split(',')[1];

                }
            }
        }

		private void button35_Click(object sender, EventArgs e)
		{
            // Passes the BackColor of the three line buttons and the text of textBox3 to
            // createThreedLine.
            createThreedLine(this.firstline.BackColor, this.secondline.BackColor, this.thirdline.BackColor, this.textBox3.Text);
            
		}

    }
}
