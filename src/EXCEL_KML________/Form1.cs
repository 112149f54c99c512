/*
 * Holds the main window of a spreadsheet-to-KML converter: string fragments that are joined into
 * KML markup, the WinForms controls that choose spreadsheet columns and style settings, and the
 * shared fields that the conversion routines read and fill. The button handlers open a spreadsheet
 * through a file dialog and pass its path to openxlsbuttonclic. Other handlers ask for an output
 * path and pass it to createpoint2015627, createline2015627 or createmodelkmz, which do the whole
 * export. Colour and icon buttons keep the user's choice on the button itself, as BackColor and as
 * the file path in BackgroundImage.Tag, so later style building can read it from there. The
 * constructor must run InitializeComponent before anything touches a control, and then creates the
 * creatsimplepointarray instance and the name, description and picture lists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Ionic.Zip;
using System.Management;


namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region 定义常量字符串
        public const string imghead = "<img  src=\"file:///";
        /// <summary>
        /// Closes the src attribute and the tag. It is shared by imghead and imghead2, so both
        /// forms end the same way.
        /// </summary>
        public const string imgend = "\">";
        /// <summary>
        /// Starts an img tag whose src begins with a dot. Appending "/files/a.jpg" and imgend gives
        /// a path relative to the KML document, which fits pictures packed beside it, as the
        /// comment on pics describes.
        /// </summary>
        public const string imghead2 = "<img  src=\".";

        /// <summary>
        /// StyleMap order: iconhead + map id + iconnormalhead + normal style id + iconunnormalhead
        /// + highlight style id + iconend. With ids m1, n1 and h1 the result is &lt;StyleMap
        /// id="m1"&gt;&lt;Pair&gt;&lt;key&gt;normal&lt;/key&gt;&lt;styleUrl&gt;#n1&lt;/styleUrl&gt;&lt;/Pair&gt;&lt;Pair&gt;&lt;key&gt;highlight&lt;/key&gt;&lt;styleUrl&gt;#h1&lt;/styleUrl&gt;&lt;/Pair&gt;&lt;/StyleMap&gt;.
        /// </summary>
        public const string iconhead = "<StyleMap id=\"";
        /// <summary>
        /// Already contains the '#', so callers pass a bare style id. A leading '#' in the id would
        /// produce "##n1", which matches no style.
        /// </summary>
        public const string iconnormalhead = "\"><Pair><key>normal</key><styleUrl>#";
        public const string iconunnormalhead = "</styleUrl></Pair><Pair><key>highlight</key><styleUrl>#";
        public const string iconend = "</styleUrl></Pair></StyleMap>";

        /// <summary>
        /// Icon style order: conid + id + concolor + icon colour + conscale + icon scale +
        /// coniconhref + icon href + connamecolor + label colour + conplacenamescale + label scale
        /// + conplacemarkend. KML colours are aabbggrr hex, so opaque red is ff0000ff and not the
        /// HTML order ff0000.
        /// </summary>
        public const string conid = "<Style id=\"";
        public const string concolor = "\"><IconStyle><color>";
        public const string conscale = "</color><scale>";
        public const string coniconhref = "</scale><Icon><href>";
        /// <summary>
        /// Fixes the hotSpot at pixel 20,2 of the icon. Every style built from these fragments
        /// anchors its icon at that pixel, whatever the icon's size.
        /// </summary>
        public const string connamecolor = "</href></Icon><hotSpot x=\"20\" y=\"2\" xunits=\"pixels\" yunits=\"pixels\"/></IconStyle><LabelStyle><color>";
        /// <summary>
        /// Holds the same text as conscale, but it sits after the label colour, so the number that
        /// follows sets the label scale.
        /// </summary>
        public const string conplacenamescale = "</color><scale>";
        /// <summary>
        /// Despite its name, this fragment closes the LabelStyle and the Style, not a Placemark.
        /// </summary>
        public const string conplacemarkend = "</scale></LabelStyle></Style>";

        /// <summary>
        /// Simpler icon style: yst + id + yszj + href + ysw. The scale is always 1.1, and there is
        /// no colour and no LabelStyle, so labels keep the viewer's defaults.
        /// </summary>
        public const string yst = "<Style id=\"";
        public const string yszj = "\"><IconStyle><scale>1.1</scale><Icon><href>";
        public const string ysw = "</href></Icon></IconStyle></Style>";

        /// <summary>
        /// Line style order: conlineid + id + lineconcolor + aabbggrr colour + lineconwidth + width
        /// + linestyleend. KML reads the width in pixels, so "ff00ffff" with width 3 gives an
        /// opaque yellow line three pixels wide.
        /// </summary>
        public const string lineconcolor = "\"><LineStyle><color>";
        public const string lineconwidth = "</color><width>";
        public const string linestyleend = "</width></LineStyle></Style>";

        /// <summary>
        /// Same text as conid and yst. Any of the three opens a Style element.
        /// </summary>
        public const string conlineid = "<Style id=\"";
        /// <summary>
        /// Wraps the description in CDATA, so HTML such as the img tags above needs no escaping.
        /// The description text must not itself contain "]]&gt;", because that ends the CDATA
        /// section early.
        /// </summary>
        public const string cdatahead = "<![CDATA[";
        /// <summary>
        /// Ends the CDATA with a space before "]]&gt;", then closes the description and opens
        /// styleUrl with '#'. The next value is therefore a bare style id, the same rule as for
        /// iconnormalhead.
        /// </summary>
        public const string cdataend = " ]]></description><styleUrl>#";
        /// <summary>
        /// Closes styleUrl and opens the Point coordinates. Only "lon,lat" goes here, because
        /// pointcoordend adds the altitude.
        /// </summary>
        public const string pointcoordhead = "</styleUrl><Point><coordinates>";
        /// <summary>
        /// Placemark order: conplacemarkname + name + condescriptiontxt + cdatahead + description +
        /// cdataend + style id + pointcoordhead + "lon,lat" + pointcoordend. The name is not inside
        /// CDATA, so "&amp;" and "&lt;" in it must be escaped.
        /// </summary>
        public const string conplacemarkname = "<Placemark><name>";
        /// <summary>
        /// Shared by point and line placemarks; in both orders it follows the name.
        /// </summary>
        public const string condescriptiontxt = "</name><description>";
        /// <summary>
        /// Adds ",0" as the altitude, so each point sits at height 0. KML puts longitude first:
        /// "116.39,39.91" becomes &lt;coordinates&gt;116.39,39.91,0&lt;/coordinates&gt;, and
        /// swapping the two columns moves the point to a different place instead of raising an
        /// error.
        /// </summary>
        public const string pointcoordend = ",0</coordinates></Point></Placemark>";
        /// <summary>
        /// Closes both Document and kml, so it belongs only after a head that opened a Document,
        /// such as kmlstart. It has the same text as lineend.
        /// </summary>
        public const string kmlend = "</Document></kml>";
        /// <summary>
        /// XML declaration, kml root with four namespace declarations, and an open Document named
        /// KmlFile. The declaration says UTF-8, so the file has to be written as UTF-8 for Chinese
        /// names to read back correctly.
        /// </summary>
        public const string kmlstart = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\"><Document><name>KmlFile</name>";

        /// <summary>
        /// Opens only the kml root, with no Document. kmlstartconnameNoXmlHeader or another
        /// Document opener must follow before kmlend closes both.
        /// </summary>
        public const string xmlheader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\">";
        /// <summary>
        /// Leaves the Document name open, so the caller appends the name text and then
        /// "&lt;/name&gt;" before any other element.
        /// </summary>
        public const string kmlstartconname = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\"><Document><name>";
        /// <summary>
        /// Same text as kmlstart.
        /// </summary>
        public const string kmldchead = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\" xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\" xmlns:atom=\"http://www.w3.org/2005/Atom\"><Document><name>KmlFile</name>";
        /// <summary>
        /// Opens a Document without the XML declaration or kml root, for use after xmlheader; the
        /// caller still has to close the name.
        /// </summary>
        public const string kmlstartconnameNoXmlHeader = "<Document><name>";

        /// <summary>
        /// Line placemark order: conplacemarkname + name + condescriptiontxt + description +
        /// descriptionconid + style id + conaltitudemode + altitude mode + linemodend + coordinates
        /// + lineplaceend.
        /// </summary>
        public const string descriptionconid = "</description><styleUrl>#";
        /// <summary>
        /// tessellate 1 lets a clamped line follow the terrain between vertices. The value written
        /// next must be a KML altitude mode such as clampToGround, relativeToGround or absolute.
        /// </summary>
        public const string conaltitudemode = "</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>";
        /// <summary>
        /// Inside LineString coordinates, each vertex is "lon,lat,alt", and vertices are separated
        /// by spaces, for example "116.1,39.9,0 116.2,39.95,0".
        /// </summary>
        public const string linemodend = "</altitudeMode><coordinates>";
        /// <summary>
        /// Ends the coordinates, the LineString and the Placemark in one fragment.
        /// </summary>
        public const string lineplaceend = "</coordinates></LineString></Placemark>";
        /// <summary>
        /// Same text as kmlend.
        /// </summary>
        public const string lineend = "</Document></kml>";

        /// <summary>
        /// The equatorial radius of the WGS-84 ellipsoid in kilometres. A radius times an angle in
        /// radians gives kilometres: 0.001 rad times 6378.137 is about 6.378 km.
        /// </summary>
        private const double EARTH_RADIUS = 6378.137;
        #endregion

        #region 控件
        /// <summary>
        /// The designer registers its non-control components here, and Dispose releases them.
        /// </summary>
        public System.ComponentModel.IContainer components;
        public System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Used by both the spreadsheet picker and the icon picker. Each handler sets Filter before
        /// ShowDialog, because the other handler leaves its own filter behind.
        /// </summary>
        public System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.ListBox listBox1;
        public System.Windows.Forms.Button button3;
        /// <summary>
        /// Used by all three export buttons. Each handler resets Filter first, for the same reason
        /// as openFileDialog1.
        /// </summary>
        public System.Windows.Forms.SaveFileDialog saveFileDialog1;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button6;
        public System.Windows.Forms.Button button7;
        public System.Windows.Forms.TabControl NormaltabControl1;
        public System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Label label25;
        public System.Windows.Forms.ComboBox NormalIconHrefcomboBox5;
        public System.Windows.Forms.ComboBox NormalIconScalcomboBox6;
        public System.Windows.Forms.Label label26;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.ComboBox NormalIconColorcomboBox7;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.ComboBox NormalLabelScalcomboBox3;
        public System.Windows.Forms.Label label24;
        public System.Windows.Forms.Label label29;
        public System.Windows.Forms.ComboBox NormalLabelColorcomboBox1;
        public System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.Label label28;
        public System.Windows.Forms.ComboBox HighlightIconHrefcomboBox4;
        public System.Windows.Forms.ComboBox HighlightIconScalecomboBox8;
        public System.Windows.Forms.Label label30;
        public System.Windows.Forms.Label label31;
        public System.Windows.Forms.ComboBox HighlightIconColorcomboBox9;
        public System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.ComboBox HighlightLabelScalecomboBox10;
        public System.Windows.Forms.Label label32;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.ComboBox HighlightLabelColorcomboBox11;
        public System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.GroupBox groupBox6;
        public System.Windows.Forms.ComboBox HightlightLineScalecomboBox14;
        public System.Windows.Forms.Label label36;
        public System.Windows.Forms.Label label37;
        public System.Windows.Forms.ComboBox HighlightLineColorcomboBox15;
        public System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.ComboBox NormalLineScalecomboBox12;
        public System.Windows.Forms.Label label34;
        public System.Windows.Forms.Label label35;
        public System.Windows.Forms.ComboBox NormalLineColorcomboBox13;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPage4;
        /// <summary>
        /// One of the icon buttons named in IconButton_Click's summary. The chosen image and its
        /// path live on this button's BackgroundImage.
        /// </summary>
        public System.Windows.Forms.Button NormalIcon;
        public System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.Label label23;
        public System.Windows.Forms.Label label38;
        public System.Windows.Forms.NumericUpDown numericUpDown3;
        public System.Windows.Forms.NumericUpDown NormalIconScale;
        public System.Windows.Forms.GroupBox groupBox8;
        public System.Windows.Forms.Label label39;
        public System.Windows.Forms.Label label40;
        public System.Windows.Forms.Label label41;
        public System.Windows.Forms.NumericUpDown numericUpDown2;
        public System.Windows.Forms.NumericUpDown NormalLabelScale;
        public System.Windows.Forms.TabPage tabPage5;
        /// <summary>
        /// The highlight counterpart of NormalIcon; it stores its icon the same way.
        /// </summary>
        public System.Windows.Forms.Button HiglightIcon;
        public System.Windows.Forms.GroupBox groupBox9;
        public System.Windows.Forms.Label label42;
        public System.Windows.Forms.Label label43;
        public System.Windows.Forms.Label label44;
        public System.Windows.Forms.NumericUpDown numericUpDown5;
        public System.Windows.Forms.NumericUpDown HiglightIconScal;
        public System.Windows.Forms.Button HiglightIconColorButton;
        public System.Windows.Forms.GroupBox groupBox10;
        public System.Windows.Forms.Label label45;
        public System.Windows.Forms.Label label46;
        public System.Windows.Forms.Label label47;
        public System.Windows.Forms.NumericUpDown numericUpDown7;
        public System.Windows.Forms.NumericUpDown HiglightLabelScal;
        public System.Windows.Forms.Button HiglightLabelColorbutton;
        public System.Windows.Forms.TabPage tabPage6;
        public System.Windows.Forms.Label label48;
        public System.Windows.Forms.ComboBox LineModecomboBox1;
        public System.Windows.Forms.NumericUpDown LineHightNumbericUpdown;
        public System.Windows.Forms.Label label49;
        public System.Windows.Forms.GroupBox groupBox11;
        public System.Windows.Forms.Label label50;
        public System.Windows.Forms.Label label51;
        public System.Windows.Forms.Label label52;
        public System.Windows.Forms.NumericUpDown numericUpDown4;
        public System.Windows.Forms.GroupBox groupBox12;
        public System.Windows.Forms.Label label53;
        public System.Windows.Forms.Label label54;
        public System.Windows.Forms.Label label55;
        public System.Windows.Forms.NumericUpDown numericUpDown1;
        /// <summary>
        /// A colour button whose BackColor holds the chosen colour once ColorButton_Click runs for
        /// it.
        /// </summary>
        public System.Windows.Forms.Button NormalIconColorButton8;
        public System.Windows.Forms.Button NormalLabelColorbutton8;
        public System.Windows.Forms.NumericUpDown HighlighLineScalnumericUpDown8;
        public System.Windows.Forms.Button HighLightLineColorbutton9;
        public System.Windows.Forms.NumericUpDown NormalLineScalnumericUpDown6;
        public System.Windows.Forms.Button NormalLineColorButton8;
        /// <summary>
        /// IsShareIconMode reads this box each time it is evaluated, so the setting follows the
        /// checkbox live.
        /// </summary>
        public System.Windows.Forms.CheckBox ShareIconCheckedBox;
        /// <summary>
        /// Shared by every ColorButton_Click call. ColorDialog keeps its Color between showings, so
        /// the dialog opens on the last colour picked for any button.
        /// </summary>
        public System.Windows.Forms.ColorDialog colorDialog1;
        public System.Windows.Forms.TabPage tabPage10;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckedListBox IconInnerImageColumns;
        public System.Windows.Forms.TabPage tabPage9;
        public System.Windows.Forms.CheckedListBox IconInnerTextColumns;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.TabPage tabPage8;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.CheckedListBox IconNameColumns;
        public System.Windows.Forms.TabPage tabPage7;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox6;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.ComboBox LatitudeColumncomboBox1;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox LongitudeColumncomboBox1;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.TabControl tabControl2;
        public System.Windows.Forms.TabPage tabPage11;
        public System.Windows.Forms.GroupBox groupBox14;
        public System.Windows.Forms.GroupBox groupBox13;
        public System.Windows.Forms.TextBox ModelSourceFoldertextBox2;
        public System.Windows.Forms.Button button8;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox ModelColumnscomboBox1;
        public System.Windows.Forms.Button CreatModelButton;
        public System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        public System.Windows.Forms.GroupBox groupBox15;
        public System.Windows.Forms.GroupBox groupBox16;
        public System.Windows.Forms.CheckBox HighlightModeCheckedBox;
        public System.Windows.Forms.TabPage tabPage12;
        public System.Windows.Forms.TextBox ShareModePathtextBox2;
        public System.Windows.Forms.Button button9;
        public System.Windows.Forms.CheckBox ShareModelcheckBox1;
        public System.Windows.Forms.Button button11;
        public System.Windows.Forms.Button button10;
        public System.Windows.Forms.Button button12;
        public System.Windows.Forms.Button button13;
        public System.Windows.Forms.Button button14;
        public System.Windows.Forms.Button button15;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.ComboBox LatitudeColumncomboBox2;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox LongitudeColumncomboBox2;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.RadioButton InSameRowradioButton2;
        public System.Windows.Forms.RadioButton InSameColumnradioButton;
        public System.Windows.Forms.Button button16;
        public System.Windows.Forms.Button button17;
        public System.Windows.Forms.TabPage tabPage13;
        public System.Windows.Forms.CheckedListBox targetexcelname;
        public System.Windows.Forms.Label targetexcelnamelabel11;
        public System.Windows.Forms.ComboBox targetexcelnamecomboBox1;
        public System.Windows.Forms.CheckBox isconnectotherline;
        public System.Windows.Forms.CheckBox checkBox2;
        public System.Windows.Forms.CheckBox checkBox3;
        public System.Windows.Forms.CheckBox checkBox4;
        public System.Windows.Forms.RadioButton radioButton1isinsamexls;
        public System.Windows.Forms.ComboBox comboBox1LonLatarray;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.ComboBox comboBoxLineHight;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.ComboBox comboBox1LineMode;
        public System.Windows.Forms.Button button18;
        public System.Windows.Forms.TabPage tabPage14;
        public System.Windows.Forms.ComboBox comboBox1PolygonDes;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.ComboBox comboBox1PolygonName;
        public System.Windows.Forms.ComboBox comboBox4PolygonAltitude;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.ComboBox comboBox5PolyonLineWidth;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox comboBox3PolygonOutColor;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.ComboBox comboBox2PolygonOuter;
        public System.Windows.Forms.ComboBox comboBox6PolorFillColor;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.TabPage tabPage15;
        public System.Windows.Forms.ComboBox comboBox5倾角;
        public System.Windows.Forms.Label label59;
        public System.Windows.Forms.ComboBox comboBox1半径;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.ComboBox comboBox2高度;
        public System.Windows.Forms.Label label56;
        public System.Windows.Forms.ComboBox comboBox3方向角;
        public System.Windows.Forms.Label label57;
        public System.Windows.Forms.ComboBox comboBox4半功率角;
        public System.Windows.Forms.Label label58;
        public System.Windows.Forms.Button button19;
        public System.Windows.Forms.TabPage tabPage16;
        public System.Windows.Forms.NumericUpDown polygonheightnumericUpDown8;
        public System.Windows.Forms.Label label64;
        public System.Windows.Forms.Label label63;
        public System.Windows.Forms.ComboBox polygonHeightModecomboBox1;
        public System.Windows.Forms.Label label62;
        public System.Windows.Forms.NumericUpDown outerlinescalenumericUpDown6;
        public System.Windows.Forms.Button outerlinecolorbutton21;
        public System.Windows.Forms.Label label61;
        public System.Windows.Forms.Button pfillcolorbutton20;
        public System.Windows.Forms.Label label60;
        public System.Windows.Forms.CheckBox fixedcheckBox5;
        public System.Windows.Forms.CheckBox checkBox5DMS;
        public System.Windows.Forms.Label label65;
        public System.Windows.Forms.CheckBox checkBox5基站重复;
        public System.Windows.Forms.TabPage tabPage17;
        public System.Windows.Forms.Label label66;
        public System.Windows.Forms.Label label67;
        public System.Windows.Forms.Label label68;
        public System.Windows.Forms.Label label69;
        public System.Windows.Forms.TextBox textBox5默认方向角;
        public System.Windows.Forms.TextBox textBox4默认倾角;
        public System.Windows.Forms.TextBox textBox3默认功率角;
        public System.Windows.Forms.TextBox textBox2默认半径;
        public System.Windows.Forms.TextBox textBox默认高度;
        public System.Windows.Forms.Label label70;
        public System.Windows.Forms.RadioButton InSameColumnradioButtonAndName;
        public System.Windows.Forms.CheckBox PTKcheckBox5;
        public System.Windows.Forms.CheckBox RTKcheckBox5;
        public System.Windows.Forms.Label label71;
        public System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TabPage tabPage18;
        private System.Windows.Forms.GroupBox groupBox17;
        public System.Windows.Forms.Label label72;
        public System.Windows.Forms.NumericUpDown Level4numericUpDown6;
        private System.Windows.Forms.Label label73;
        public System.Windows.Forms.Label label76;
        public System.Windows.Forms.Label label75;
        public System.Windows.Forms.Label label74;
        public System.Windows.Forms.NumericUpDown Level1numericUpDown9;
        private System.Windows.Forms.Label label78;
        public System.Windows.Forms.NumericUpDown Level2numericUpDown10;
        private System.Windows.Forms.Label label79;
        public System.Windows.Forms.NumericUpDown Level3numericUpDown8;
        private System.Windows.Forms.Label label77;
        public System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.GroupBox groupBox18;
        public System.Windows.Forms.CheckBox checkBox6;
        public System.Windows.Forms.NumericUpDown numericUpDown6;
        public System.Windows.Forms.Label label82;
        public System.Windows.Forms.Label label81;
        public System.Windows.Forms.Label label80;
        public System.Windows.Forms.NumericUpDown numericUpDown8;
        private System.Windows.Forms.TabPage tabPage19;
        public System.Windows.Forms.ComboBox comboBox1kindtag;
        public System.Windows.Forms.Label label83;
        private System.Windows.Forms.TabPage tabPage20;
        private System.Windows.Forms.GroupBox groupBox19;
        public System.Windows.Forms.CheckBox checkBox7;
        public System.Windows.Forms.NumericUpDown numericUpDown9;
        private System.Windows.Forms.Label label84;
        public System.Windows.Forms.NumericUpDown numericUpDown10;
        private System.Windows.Forms.Label label85;
        public System.Windows.Forms.NumericUpDown numericUpDown11;
        private System.Windows.Forms.Label label86;
        public System.Windows.Forms.NumericUpDown numericUpDown12;
        private System.Windows.Forms.Label label90;
        public System.Windows.Forms.NumericUpDown numericUpDown15;
        private System.Windows.Forms.Label label96;
        public System.Windows.Forms.NumericUpDown numericUpDown14;
        private System.Windows.Forms.Label label94;
        public System.Windows.Forms.NumericUpDown numericUpDown13;
        private System.Windows.Forms.Label label92;
        public System.Windows.Forms.Button button26;
        public System.Windows.Forms.Button button25;
        public System.Windows.Forms.Button button24;
        public System.Windows.Forms.Button button23;
        public System.Windows.Forms.Button button22;
        public System.Windows.Forms.Button button21;
        public System.Windows.Forms.Button button20;
        public System.Windows.Forms.Button button27;
        private System.Windows.Forms.TabPage tabPage21;
        private System.Windows.Forms.Button button28;
        public System.Windows.Forms.ComboBox comboBox1database;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.CheckedListBox checkedListBox1database;
        private System.Windows.Forms.Label label88;
        public System.Windows.Forms.ComboBox comboBox1name;
        public System.Windows.Forms.Label label93;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.Label label95;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.TabPage tabPage22;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label98;
        public System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.TextBox textBox3SQL;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.TabPage tabPage23;
        public System.Windows.Forms.Button button32;
        public System.Windows.Forms.Button button33;
        public System.Windows.Forms.CheckedListBox checkedListBoxTable;
        public System.Windows.Forms.Label label101;
        private System.Windows.Forms.TabPage tabPage24;
        private System.Windows.Forms.Label label105;
        public System.Windows.Forms.ComboBox comboBoxPairStyletag;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label102;
        public System.Windows.Forms.ComboBox comboBoxNormalStyrl;
        public System.Windows.Forms.ComboBox comboBoxHightligtStyle;
        public System.Windows.Forms.ComboBox comboBoxPairStyle;
        public System.Windows.Forms.CheckBox checkBoxXmlStyle;
        public System.Windows.Forms.ComboBox modelHeadingcomboBox2;
        public System.Windows.Forms.Label label106;
        private System.Windows.Forms.Button button34;
        private System.Windows.Forms.Button button35;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TabPage tabPage25;
        public System.Windows.Forms.Button thirdline;
        public System.Windows.Forms.Button secondline;
        public System.Windows.Forms.Button firstline;
        private System.Windows.Forms.Label label107;
        public System.Windows.Forms.Label label110;
        public System.Windows.Forms.NumericUpDown line3HeightnumericUpDown18;
        public System.Windows.Forms.NumericUpDown line2HeightnumericUpDown17;
        public System.Windows.Forms.Label label109;
        public System.Windows.Forms.NumericUpDown line1HeightnumericUpDown16;
        public System.Windows.Forms.Label label108;
        #endregion

        #region 全局变量
        /// <summary>
        /// 文件名
        /// </summary>
        public string filename = null;
        /// <summary>
        /// A plain flag that starts false; nothing in this class sets it.
        /// </summary>
        public bool isXlsFileOpen = false;
        /// <summary>
        /// 表格中有没有经纬度标签列，用于填充时间的标签列的动态显示时间。
        /// </summary>
        private int TablehasLonStart = 10000;

        public const string advertisement = "软件作者：示例团队，官方网站：http://www.sample.example/  示例地理信息系统,QQ群：示例交流群（群号：100000001）（群号：100000002）（群号：100000003）";

        /// <summary>
        /// 经纬度数据开始行,经度列
        /// </summary>
        private int LonLatStartRow, LongitudeColumn, LatitudeColumn, NormalIconColor, NormalIconScal, HighlightIconColor, HighlightLabelColor, NormalIconHref, HighlightIconHref, NormalLabelScal, HighlightIconScale, dbntplz, NormalLabelColor, HighlightLabelScale;
        /// <summary>
        /// Each name here is an int field above with a trailing d. They start null until assigned.
        /// </summary>
        public string NormalIconColord, NormalIconScald, HighlightIconColord, HighlightLabelColord, NormalIconHrefd, HighlightIconHrefd, NormalLabelScald, HighlightIconScaled, dbntplzd, NormalLabelColord, HighlightLabelScaled;

        /// <summary>
        /// 高级版本。
        /// </summary>
        private int LonLatColumn;
        /// <summary>
        /// 普通线颜色绑定其他表格的列号
        /// </summary>
        private int NormalLineColorColumn;
        /// <summary>
        /// 普通线缩放颜色绑定其他表格一维数组列号。
        /// </summary>
        private int NormalLineScaleColumn;
        /// <summary>
        /// 高亮线颜色
        /// </summary>
        private int HightlightLineColorColumn;
        /// <summary>
        /// 高亮线宽度
        /// </summary>
        private int HightlightScaleColumn;

        /// <summary>
        /// The string fields paired by name with LonLatColumn and the line column fields above;
        /// they start null.
        /// </summary>
        public string LonLatColumnd, NormalLineColorColumnd, NormalLineScaleColumnd, HightlightLineColorColumnd, HightlightScaleColumnd;

        /// <summary>
        /// 缩略图路径，打包到kmz的files目录
        /// </summary>
        public System.Collections.ArrayList pics = new System.Collections.ArrayList();
        /// <summary>
        /// These are plain fields, unlike IsShareIconMode. They keep whatever was last assigned and
        /// do not follow HighlightModeCheckedBox or ShareModelcheckBox1 on their own.
        /// </summary>
        public bool isHightlightMode, isShare3dModel;
        /// <summary>
        /// 共用图标：由ShareIconCheckedBox决定
        /// </summary>
        public bool IsShareIconMode { get { return ShareIconCheckedBox.Checked; } }
        /// <summary>
        /// Created once with the form, so text appended during one export stays for the next unless
        /// something clears it.
        /// </summary>
        public System.Text.StringBuilder pointcolect = new System.Text.StringBuilder(), linefolder = new System.Text.StringBuilder(), linecolectbuilder = new System.Text.StringBuilder();
        /// <summary>
        /// These are non-generic lists, so their items come back as object and must be cast when
        /// read. Like the builders above, they live as long as the form.
        /// </summary>
        public System.Collections.ArrayList htmltablelist = new System.Collections.ArrayList(), targetexcellist = new System.Collections.ArrayList(), modelist = new System.Collections.ArrayList(), DatagridViewHeadText = new System.Collections.ArrayList();
        /// <summary>
        /// 批量转换时各表的首点与连接点，用于断点线
        /// </summary>
        public System.Collections.ArrayList firstxlsname = new System.Collections.ArrayList(), firstlon = new System.Collections.ArrayList(), firstlat = new System.Collections.ArrayList(), startlon = new System.Collections.ArrayList(), startlat = new System.Collections.ArrayList(), xlsnametag = new System.Collections.ArrayList();
        /// <summary>
        /// PointF stores float components with about seven significant digits. Near longitude 116,
        /// neighbouring float values are about 0.0000076 degrees apart, roughly 0.85 m east–west at
        /// the equator.
        /// </summary>
        public System.Collections.Generic.List<PointF> p = new System.Collections.Generic.List<PointF>();
        /// <summary>
        /// ACCESS连接，首次使用时创建
        /// </summary>
        private System.Data.OleDb.OleDbConnection connection;
        /// <summary>
        /// Created on first access with no connection string; every later access returns the same
        /// object. A ConnectionString set or an Open done by one user is therefore seen by every
        /// later user.
        /// </summary>
        private System.Data.OleDb.OleDbConnection conn => connection ?? (connection = new System.Data.OleDb.OleDbConnection());
        /// <summary>
        /// Only dt1 gets an initializer. dtexcel and dtdatabase stay null until assigned, so
        /// reading them first throws NullReferenceException.
        /// </summary>
        private System.Data.DataTable dtexcel, dtdatabase, dt1 = new System.Data.DataTable();
        /// <summary>
        /// One KmlModel is created per form and reused for its lifetime.
        /// </summary>
        private KML处理专家.KmlModel km = new KML处理专家.KmlModel();

        #endregion

        #region 定义常量控制变量


        /// <summary>
        /// Starts null. C# concatenation treats null as an empty string, but calling a method on it
        /// does not.
        /// </summary>
        private string description;

        private string yyfg;
        private string IconStyle;
        /// <summary>
        /// kmldata结尾部分
        /// </summary>
        private string kmldata, kmldata2, kmldata1;
        /// <summary>
        /// 来标识是选择Normal(0)还是highlight(1)
        /// </summary>
        private int aa = 0;

        /// <summary>
        /// Starts null until an export assigns it.
        /// </summary>
        public string placemarkname;



        #endregion


        #region 方向角默值的值定义
        /// <summary>
        /// 方向角数组的长度，方便方向角增加。
        /// </summary>
        int columncount;
        /// <summary>
        /// Starts as an empty string rather than null, so Length checks and appends work before the
        /// first assignment.
        /// </summary>
        string modelforldertemp = "";

        /// <summary>
        /// Same as modelforldertemp: all three start empty, not null.
        /// </summary>
        string modelforlder = "", modelcollection = "", modellatlon = "";
        /// <summary>
        /// Stays null until assigned, so indexing it before then throws.
        /// </summary>
        string[] savepathsplit;
        /// <summary>
        /// Starts null; modelHeadingcomboBox2 sits beside it among the controls, but nothing here
        /// links the two.
        /// </summary>
        public string modelHeadingText;
        #endregion

        /// <summary>
        /// 高级版本连线时所用的颜色，暂时用这个来绑定所有表格。
        /// </summary>
        private string linename;
        /// <summary>
        /// 高级版本连线时使用
        /// </summary>
        private bool isSameRow, isinsamexls, isSameColumAndName;
        /// <summary>
        /// 表格数量
        /// </summary>
        private int xlscount;

        #region 用于生成KML的一些变量
        /// <summary>
        /// 图标标签
        /// </summary>
        public string advertisementtag;
        /// <summary>
        /// Starts false; nothing in this class sets it.
        /// </summary>
        public bool isok;
        /// <summary>
        /// kmldata结尾部分
        /// </summary>
        private string kmldata3;
        /// <summary>
        /// Starts at 0, as every int field here does by C# default.
        /// </summary>
        private int index;
        /// <summary>
        /// All of these start null; linecolcet and linestyleurl are used as they are named.
        /// </summary>
        public string linemode, linecolcet, linestyletxt, linestyletxt1, linestyletxt2, linestyleurl;
        /// <summary>
        /// Every one of these ints is 0 until assigned, so an unset column number is
        /// indistinguishable from column 0.
        /// </summary>
        public int NormalLineColor, NormalLineScale, HighlightLineColor, HighlightLineScale, LineHight, LineHightMode, modelHeadingIndex;
        /// <summary>
        /// The string fields paired by name with the line ints above; all start null.
        /// </summary>
        public string NormalLineColord, NormalLineScaled, HighlightLineColord, HighlightLineScaled, LineHightd, LineHightModed;
        #endregion
        /// <summary>
        /// Both start at 0 until assigned.
        /// </summary>
        public int endLongitudeColumn, endLatitudeColumn;

        /// <summary>
        /// Starts null.
        /// </summary>
        private string firstdescription;
        /// <summary>
        /// Both start false; nothing in this class sets either one.
        /// </summary>
        public bool isreg;
        public bool cantuse;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool is2;
        private bool is3;

        #region 定义多边形的属性
        #region 高级版本

        /// <summary>
        /// All eight ints start at 0, the same rule as the line fields.
        /// </summary>
        private int PolygonNameColumn, PolygonDescrtionColumn, PolygonOuterCoordnateColumn, PolygonOuterLineColor, PolygonOuterLineWidth, PolygonFillColor, PolygonAltitude, kindtag;
        /// <summary>
        /// The string partners of the polygon ints above, named with a trailing d; all start null.
        /// </summary>
        public string PolygonNameColumnd, PolygonDescrtionColumnd, PolygonOuterCoordnateColumnd, PolygonOuterLineColord, PolygonOuterLineWidthd, PolygonFillColord, PolygonAltituded;

        #endregion




        public int x, y, h, r, ang, theta, downtile, h_end;
        /// <summary>
        /// All six start at 0.0 until assigned.
        /// </summary>
        public double h_default, r_default, ang_default, theta_default, downtile_default, h_end_default;
        /// <summary>
        /// Starts null.
        /// </summary>
        public string polygoncoordnates;
        public string temp1, temp2;
        /// <summary>
        /// All four start null until assigned.
        /// </summary>
        public string tempfolder1, tempfolder2, tempfolder3, tempfolder4;
        #endregion
        /// <summary>
        /// 一维数组大小
        /// </summary>
        public float pointarray;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public int pointcount;

        /// <summary>
        /// The three coordsector fields all start null.
        /// </summary>
        private string coordsector;

        private string coordsector1, coordsector2;

        /// <summary>
        /// Starts null.
        /// </summary>
        private string datapath;

        /// <summary>
        /// tempname, dr, drnew and datashema all start null until assigned.
        /// </summary>
        string tempname;
        System.Data.DataRow dr;
        System.Data.DataRow drnew;
        string[] datashema;


        string newLon, newlat, oldLon, oldLat;
        /// <summary>
        /// Starts null, like the four strings above it.
        /// </summary>
        private string newLonLat;

        public Form1()
        {
            // Must run first: it creates the controls declared above. Until it returns those
            // fields are null, and even IsShareIconMode would throw.
            InitializeComponent();
            // Assigns a new creatsimplepointarray to cr. The three lists that follow start empty
            // for each new form.
            cr = new 读取EXCEL.creatsimplepointarray();
            pointnamearray = new System.Collections.ArrayList();
            pointdescriptionarray = new System.Collections.ArrayList();
            pointpicturearray = new System.Collections.ArrayList();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // One filter entry covers both extensions, so .xls and .xlsx files show together.
            openFileDialog1.Filter = "EXCEL文件|*.xls;*.xlsx";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // filename is updated only on OK. Cancelling keeps the last opened path and does
                // not call openxlsbuttonclic.
                filename = openFileDialog1.FileName;
                openxlsbuttonclic(filename);
            }
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            // Only *.kml is listed. The chosen path goes unchanged to createpoint2015627, which
            // decides what to write.
            saveFileDialog1.Filter = "KML或KMZ文件|*.kml";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Runs on the UI thread, so the window stops responding until the point export
                // returns.
                createpoint2015627(saveFileDialog1.FileName);
            }
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            // Cancelling writes nothing; on OK the path goes to createline2015627.
            saveFileDialog1.Filter = "KML文件|*.kml";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                createline2015627(saveFileDialog1.FileName);
            }
        }

        private void CreatModelButton_Click(object sender, System.EventArgs e)
        {
            // Same filter text as the point export. The path is handed unchanged to
            // createmodelkmz.
            saveFileDialog1.Filter = "KML或KMZ文件|*.kml";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                createmodelkmz(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// The colour buttons whose BackColor the writers read; like NormalLineColorButton8_Click.
        /// </summary>
        private void ColorButton_Click(object sender, System.EventArgs e)
        {
            // On Cancel the button keeps its previous colour. The cast needs sender to be a
            // Button, or it throws InvalidCastException.
            if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((System.Windows.Forms.Button)sender).BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// NormalIcon, HiglightIcon: the point writers take the icon href from BackgroundImage.Tag.
        /// </summary>
        private void IconButton_Click(object sender, System.EventArgs e)
        {
            // Overwrites the spreadsheet filter on the shared dialog; button2_Click sets its own
            // filter again before use.
            openFileDialog1.Filter = "图标|*.png;*.jpg;*.gif;*.bmp";
            // Image.FromFile keeps the file open for the image's lifetime, so the icon file cannot
            // be overwritten or deleted while a button shows it.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((System.Windows.Forms.Button)sender).BackgroundImage = System.Drawing.Image.FromFile(openFileDialog1.FileName);
                ((System.Windows.Forms.Button)sender).BackgroundImage.Tag = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// base.Dispose releases the child controls. components holds only what the designer
        /// registered with it, and it is null when the designer registered nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer. In that case managed objects such
            // as components must not be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
