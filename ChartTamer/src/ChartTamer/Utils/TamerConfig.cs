/*
 * Wraps the application's generated settings singleton, Properties.Settings.Default, in an object
 * whose properties each read and write the settings entry of the same name. Each getter returns
 * the current in-memory value and each setter replaces it, with no conversion, checks or caching,
 * so every instance sees the same shared state and a write through one instance is visible through
 * all others at once. Values written here stay in memory until Settings.Default.Save is called;
 * this class neither saves nor reloads them, so that call has to happen elsewhere for changes to
 * outlast the process.
 */
namespace ChartTamer.Utils
{
    /// <summary>
    /// This class provides easy access to the junk in Settings.Default.
    /// </summary>
    public class TamerConfig
    {
        /// <summary>
        /// The constructor has no logic because the type has no fields, so creating several
        /// instances gives several views of one settings store rather than separate copies.
        /// </summary>
        public TamerConfig()
        { }

        /// <summary>
        /// The four custom colors are typed long, while the numeric entries further down are int. A
        /// caller copying a value from here into one of those int properties must cast explicitly,
        /// and a value above int.MaxValue, such as 3000000000, will not fit unless the cast is
        /// unchecked.
        /// </summary>
        public long CustomColor1
        {
            get { return Properties.Settings.Default.CustomColor1; }
            set { Properties.Settings.Default.CustomColor1 = value; }
        }

        public long CustomColor2
        {
            get { return Properties.Settings.Default.CustomColor2; }
            set { Properties.Settings.Default.CustomColor2 = value; }
        }

        public long CustomColor3
        {
            get { return Properties.Settings.Default.CustomColor3; }
            set { Properties.Settings.Default.CustomColor3 = value; }
        }

        public long CustomColor4
        {
            get { return Properties.Settings.Default.CustomColor4; }
            set { Properties.Settings.Default.CustomColor4 = value; }
        }

        /// <summary>
        /// These six flags are numbered in parallel with AxisFormat1 to AxisFormat6 below, but this
        /// class does not link them. Reading or writing a format string works the same whether its
        /// matching flag is true or false, so any rule that a flag gates its string has to be kept
        /// by the caller.
        /// </summary>
        public bool ApplyAxisFormat1
        {
            get { return Properties.Settings.Default.ApplyAxisFormat1; }
            set { Properties.Settings.Default.ApplyAxisFormat1 = value; }
        }

        public bool ApplyAxisFormat2
        {
            get { return Properties.Settings.Default.ApplyAxisFormat2; }
            set { Properties.Settings.Default.ApplyAxisFormat2 = value; }
        }

        public bool ApplyAxisFormat3
        {
            get { return Properties.Settings.Default.ApplyAxisFormat3; }
            set { Properties.Settings.Default.ApplyAxisFormat3 = value; }
        }

        public bool ApplyAxisFormat4
        {
            get { return Properties.Settings.Default.ApplyAxisFormat4; }
            set { Properties.Settings.Default.ApplyAxisFormat4 = value; }
        }

        public bool ApplyAxisFormat5
        {
            get { return Properties.Settings.Default.ApplyAxisFormat5; }
            set { Properties.Settings.Default.ApplyAxisFormat5 = value; }
        }

        public bool ApplyAxisFormat6
        {
            get { return Properties.Settings.Default.ApplyAxisFormat6; }
            set { Properties.Settings.Default.ApplyAxisFormat6 = value; }
        }

        /// <summary>
        /// The strings pass through untouched, so null, empty or malformed text is stored and
        /// returned exactly as given. Nothing here parses or validates a format, so a bad one
        /// surfaces only where the string is later used.
        /// </summary>
        public string AxisFormat1
        {
            get { return Properties.Settings.Default.AxisFormat1; }
            set { Properties.Settings.Default.AxisFormat1 = value; }
        }

        public string AxisFormat2
        {
            get { return Properties.Settings.Default.AxisFormat2; }
            set { Properties.Settings.Default.AxisFormat2 = value; }
        }

        public string AxisFormat3
        {
            get { return Properties.Settings.Default.AxisFormat3; }
            set { Properties.Settings.Default.AxisFormat3 = value; }
        }

        public string AxisFormat4
        {
            get { return Properties.Settings.Default.AxisFormat4; }
            set { Properties.Settings.Default.AxisFormat4 = value; }
        }

        public string AxisFormat5
        {
            get { return Properties.Settings.Default.AxisFormat5; }
            set { Properties.Settings.Default.AxisFormat5 = value; }
        }

        public string AxisFormat6
        {
            get { return Properties.Settings.Default.AxisFormat6; }
            set { Properties.Settings.Default.AxisFormat6 = value; }
        }

        /// <summary>
        /// This is a single flag, stored independently of the numbered PointFill values below, so
        /// switching it off leaves those six values unchanged in the settings.
        /// </summary>
        public bool PointFillsVisible
        {
            get { return Properties.Settings.Default.PointFillsVisible; }
            set { Properties.Settings.Default.PointFillsVisible = value; }
        }

        /// <summary>
        /// From here on every entry is an int read and written as stored. No range is enforced, so
        /// negative numbers or any other int are kept exactly as set, and whatever meaning the
        /// values carry is decided by the code that consumes them.
        /// </summary>
        public int StockLine
        {
            get { return Properties.Settings.Default.StockLine; }
            set { Properties.Settings.Default.StockLine = value; }
        }

        public int StockCenter
        {
            get { return Properties.Settings.Default.StockCenter; }
            set { Properties.Settings.Default.StockCenter = value; }
        }

        public int BoxFill
        {
            get { return Properties.Settings.Default.BoxFill; }
            set { Properties.Settings.Default.BoxFill = value; }
        }

        public int BoxCenter
        {
            get { return Properties.Settings.Default.BoxCenter; }
            set { Properties.Settings.Default.BoxCenter = value; }
        }

        public int BoxLine
        {
            get { return Properties.Settings.Default.BoxLine; }
            set { Properties.Settings.Default.BoxLine = value; }
        }

        public int BoxBorder
        {
            get { return Properties.Settings.Default.BoxBorder; }
            set { Properties.Settings.Default.BoxBorder = value; }
        }

        public int LinePointColor
        {
            get { return Properties.Settings.Default.LinePointColor; }
            set { Properties.Settings.Default.LinePointColor = value; }
        }

        public int BarBorder
        {
            get { return Properties.Settings.Default.BarBorder; }
            set { Properties.Settings.Default.BarBorder = value; }
        }

        /// <summary>
        /// Line1 to Line6 are six separate settings rather than one collection, so code that wants
        /// them by index has to map 1 to Line1 and so on itself. Adding a seventh means adding both
        /// a settings entry and a property here, because each accessor names its entry directly.
        /// </summary>
        public int Line1
        {
            get { return Properties.Settings.Default.Line1; }
            set { Properties.Settings.Default.Line1 = value; }
        }

        public int Line2
        {
            get { return Properties.Settings.Default.Line2; }
            set { Properties.Settings.Default.Line2 = value; }
        }

        public int Line3
        {
            get { return Properties.Settings.Default.Line3; }
            set { Properties.Settings.Default.Line3 = value; }
        }

        public int Line4
        {
            get { return Properties.Settings.Default.Line4; }
            set { Properties.Settings.Default.Line4 = value; }
        }

        public int Line5
        {
            get { return Properties.Settings.Default.Line5; }
            set { Properties.Settings.Default.Line5 = value; }
        }

        public int Line6
        {
            get { return Properties.Settings.Default.Line6; }
            set { Properties.Settings.Default.Line6 = value; }
        }

        /// <summary>
        /// These follow the same numbered pattern as Line1 to Line6. BarBorder above is one
        /// separate value, not a seventh member of this set.
        /// </summary>
        public int BarFill1
        {
            get { return Properties.Settings.Default.BarFill1; }
            set { Properties.Settings.Default.BarFill1 = value; }
        }

        public int BarFill2
        {
            get { return Properties.Settings.Default.BarFill2; }
            set { Properties.Settings.Default.BarFill2 = value; }
        }

        public int BarFill3
        {
            get { return Properties.Settings.Default.BarFill3; }
            set { Properties.Settings.Default.BarFill3 = value; }
        }

        public int BarFill4
        {
            get { return Properties.Settings.Default.BarFill4; }
            set { Properties.Settings.Default.BarFill4 = value; }
        }

        public int BarFill5
        {
            get { return Properties.Settings.Default.BarFill5; }
            set { Properties.Settings.Default.BarFill5 = value; }
        }

        public int BarFill6
        {
            get { return Properties.Settings.Default.BarFill6; }
            set { Properties.Settings.Default.BarFill6 = value; }
        }

        /// <summary>
        /// These values are kept in the settings whatever PointFillsVisible holds.
        /// </summary>
        public int PointFill1
        {
            get { return Properties.Settings.Default.PointFill1; }
            set { Properties.Settings.Default.PointFill1 = value; }
        }

        public int PointFill2
        {
            get { return Properties.Settings.Default.PointFill2; }
            set { Properties.Settings.Default.PointFill2 = value; }
        }

        public int PointFill3
        {
            get { return Properties.Settings.Default.PointFill3; }
            set { Properties.Settings.Default.PointFill3 = value; }
        }

        public int PointFill4
        {
            get { return Properties.Settings.Default.PointFill4; }
            set { Properties.Settings.Default.PointFill4 = value; }
        }

        public int PointFill5
        {
            get { return Properties.Settings.Default.PointFill5; }
            set { Properties.Settings.Default.PointFill5 = value; }
        }

        public int PointFill6
        {
            get { return Properties.Settings.Default.PointFill6; }
            set { Properties.Settings.Default.PointFill6 = value; }
        }

        /// <summary>
        /// The plot area, legend and chart each split border and fill into separate int entries, so
        /// changing one never touches the other.
        /// </summary>
        public int PlotAreaBorder
        {
            get { return Properties.Settings.Default.PlotAreaBorder; }
            set { Properties.Settings.Default.PlotAreaBorder = value; }
        }

        public int PlotAreaFill
        {
            get { return Properties.Settings.Default.PlotAreaFill; }
            set { Properties.Settings.Default.PlotAreaFill = value; }
        }

        public int LegendBorder
        {
            get { return Properties.Settings.Default.LegendBorder; }
            set { Properties.Settings.Default.LegendBorder = value; }
        }

        public int LegendFill
        {
            get { return Properties.Settings.Default.LegendFill; }
            set { Properties.Settings.Default.LegendFill = value; }
        }

        public int ChartFill
        {
            get { return Properties.Settings.Default.ChartFill; }
            set { Properties.Settings.Default.ChartFill = value; }
        }

        public int ChartBorder
        {
            get { return Properties.Settings.Default.ChartBorder; }
            set { Properties.Settings.Default.ChartBorder = value; }
        }

        public int AxesAndTickMarks
        {
            get { return Properties.Settings.Default.AxesAndTickMarks; }
            set { Properties.Settings.Default.AxesAndTickMarks = value; }
        }

        /// <summary>
        /// Each accessor refers to its settings entry by name. A new property added here compiles
        /// only once the generated Settings class has an entry of the same name with a compatible
        /// type.
        /// </summary>
        public int GridLines
        {
            get { return Properties.Settings.Default.GridLines; }
            set { Properties.Settings.Default.GridLines = value; }
        }
    }
}
