

namespace EXCEL转KML高级模式通用版本高尔夫
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region 设置KML标记线条模式为不同模式
        /// <summary>
        /// Member names match KML altitude mode values exactly: relativeToGround is a standard
        /// altitudeMode, while clampToSeaFloor and relativeToSeaFloor belong to the gx:altitudeMode
        /// extension. If a name is written straight into the KML, renaming or recasing a member
        /// yields a value the globe viewer will not recognise.
        /// </summary>
        private enum LineMode
        {
            /// <summary>
            /// <para>Draws the line on top of the sea floor.</para>
            /// </summary>
            clampToSeaFloor,

            /// <summary>
            /// <para>Draws the line extruded from the ground.</para>
            /// </summary>
            relativeToGround,

            /// <summary>
            /// <para>Draws the line extruded from the sea floor.</para>
            /// </summary>
            relativeToSeaFloor
        };//通过线条模式的设定，可以增强3D GIS对象的表现力
        #endregion
    }
}
