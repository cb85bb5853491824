/*
 * Holds the ChartTamer add-in's per-user preferences on top of ApplicationSettingsBase. Every
 * property reads and writes the base indexer under a key equal to its own name. The attributes
 * make each property user scoped, with a default parsed from a string the first time it is read.
 * Values live in memory on the single shared Default instance until Save writes them out, and a
 * property never written returns its default. The settings cover custom colours, six axis format
 * slots with on/off flags, palette indexes for chart parts and for the three picker kinds, and
 * dialog visibility and positions.
 */
using System.Configuration;
using System.Drawing;

namespace ChartTamer.Properties
{
    /// <summary>
    /// The add-in's user settings, saved per user by Save(). Colour settings hold palette indexes;
    /// -1 marks "none", "same as line" or "default" as the dialogs read it, and Axis and gridlines
    /// default to the indexes TamerDefaultsDialog's defaults button applies. The custom colours
    /// default to the palette's user default colours as OLE colours.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so reads and writes through the indexer lock on it,
        /// letting several threads share one object. The static initializer builds it once, when
        /// the class is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller gets this same instance, so a value set anywhere is seen everywhere at
        /// once, even before it is saved.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The key string must match the property name exactly; a misspelt key fails the lookup at
        /// run time, not at compile time. Renaming a property also renames the saved key, so values
        /// the user stored under the old name no longer load and the default comes back.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("58611")] public long CustomColor1 { get { return (long)this["CustomColor1"]; } set { this["CustomColor1"] = value; } }
        /// <summary>
        /// The unboxing cast must name the exact property type, and the default string is converted
        /// to that type. Unboxing a stored long as int throws InvalidCastException, so the property
        /// type and its cast must change together.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("9697535")] public long CustomColor2 { get { return (long)this["CustomColor2"]; } set { this["CustomColor2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("13041151")] public long CustomColor3 { get { return (long)this["CustomColor3"]; } set { this["CustomColor3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("15138815")] public long CustomColor4 { get { return (long)this["CustomColor4"]; } set { this["CustomColor4"] = value; } }
        /// <summary>
        /// The six ApplyAxisFormat flags and the six AxisFormat strings are numbered alike, one
        /// flag per format slot. Every flag starts False and every format string starts empty.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")] public bool ApplyAxisFormat1 { get { return (bool)this["ApplyAxisFormat1"]; } set { this["ApplyAxisFormat1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ApplyAxisFormat2 { get { return (bool)this["ApplyAxisFormat2"]; } set { this["ApplyAxisFormat2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ApplyAxisFormat3 { get { return (bool)this["ApplyAxisFormat3"]; } set { this["ApplyAxisFormat3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ApplyAxisFormat4 { get { return (bool)this["ApplyAxisFormat4"]; } set { this["ApplyAxisFormat4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ApplyAxisFormat5 { get { return (bool)this["ApplyAxisFormat5"]; } set { this["ApplyAxisFormat5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ApplyAxisFormat6 { get { return (bool)this["ApplyAxisFormat6"]; } set { this["ApplyAxisFormat6"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string AxisFormat1 { get { return (string)this["AxisFormat1"]; } set { this["AxisFormat1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string AxisFormat2 { get { return (string)this["AxisFormat2"]; } set { this["AxisFormat2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string AxisFormat3 { get { return (string)this["AxisFormat3"]; } set { this["AxisFormat3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string AxisFormat4 { get { return (string)this["AxisFormat4"]; } set { this["AxisFormat4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string AxisFormat5 { get { return (string)this["AxisFormat5"]; } set { this["AxisFormat5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string AxisFormat6 { get { return (string)this["AxisFormat6"]; } set { this["AxisFormat6"] = value; } }
        /// <summary>
        /// Starts True, unlike the other flags in this class, which all default to False.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")] public bool PointFillsVisible { get { return (bool)this["PointFillsVisible"]; } set { this["PointFillsVisible"] = value; } }
        /// <summary>
        /// The int type's converter reads the default string, so "-1" becomes the integer -1, and
        /// the getter's int cast matches the stored type.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("-1")] public int StockLine { get { return (int)this["StockLine"]; } set { this["StockLine"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int StockCenter { get { return (int)this["StockCenter"]; } set { this["StockCenter"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BoxFill { get { return (int)this["BoxFill"]; } set { this["BoxFill"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BoxCenter { get { return (int)this["BoxCenter"]; } set { this["BoxCenter"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BoxLine { get { return (int)this["BoxLine"]; } set { this["BoxLine"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BoxBorder { get { return (int)this["BoxBorder"]; } set { this["BoxBorder"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int LinePointColor { get { return (int)this["LinePointColor"]; } set { this["LinePointColor"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarBorder { get { return (int)this["BarBorder"]; } set { this["BarBorder"] = value; } }
        /// <summary>
        /// Line, BarFill and PointFill each come in six numbered slots, 1 to 6, all starting at -1.
        /// Code that reaches a slot by number has to build the key name in this same pattern.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("-1")] public int Line1 { get { return (int)this["Line1"]; } set { this["Line1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int Line2 { get { return (int)this["Line2"]; } set { this["Line2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int Line3 { get { return (int)this["Line3"]; } set { this["Line3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int Line4 { get { return (int)this["Line4"]; } set { this["Line4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int Line5 { get { return (int)this["Line5"]; } set { this["Line5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int Line6 { get { return (int)this["Line6"]; } set { this["Line6"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarFill1 { get { return (int)this["BarFill1"]; } set { this["BarFill1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarFill2 { get { return (int)this["BarFill2"]; } set { this["BarFill2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarFill3 { get { return (int)this["BarFill3"]; } set { this["BarFill3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarFill4 { get { return (int)this["BarFill4"]; } set { this["BarFill4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarFill5 { get { return (int)this["BarFill5"]; } set { this["BarFill5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int BarFill6 { get { return (int)this["BarFill6"]; } set { this["BarFill6"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PointFill1 { get { return (int)this["PointFill1"]; } set { this["PointFill1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PointFill2 { get { return (int)this["PointFill2"]; } set { this["PointFill2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PointFill3 { get { return (int)this["PointFill3"]; } set { this["PointFill3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PointFill4 { get { return (int)this["PointFill4"]; } set { this["PointFill4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PointFill5 { get { return (int)this["PointFill5"]; } set { this["PointFill5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PointFill6 { get { return (int)this["PointFill6"]; } set { this["PointFill6"] = value; } }
        /// <summary>
        /// The plot area, legend and chart each have a border setting and a fill setting, all
        /// starting at -1.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("-1")] public int PlotAreaBorder { get { return (int)this["PlotAreaBorder"]; } set { this["PlotAreaBorder"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int PlotAreaFill { get { return (int)this["PlotAreaFill"]; } set { this["PlotAreaFill"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int LegendBorder { get { return (int)this["LegendBorder"]; } set { this["LegendBorder"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int LegendFill { get { return (int)this["LegendFill"]; } set { this["LegendFill"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int ChartFill { get { return (int)this["ChartFill"]; } set { this["ChartFill"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int ChartBorder { get { return (int)this["ChartBorder"]; } set { this["ChartBorder"] = value; } }
        /// <summary>
        /// These two are the only colour settings here whose default is not -1. If the indexes
        /// applied by the defaults button change, these strings must change with them to stay in
        /// step.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("15")] public int AxesAndTickMarks { get { return (int)this["AxesAndTickMarks"]; } set { this["AxesAndTickMarks"] = value; } }
        [UserScopedSetting, DefaultSettingValue("49")] public int GridLines { get { return (int)this["GridLines"]; } set { this["GridLines"] = value; } }
        /// <summary>
        /// The points, bars and lines pickers each keep six numbered slots, pointsPickerCI1 to
        /// pointsPickerCI6 and so on, all starting at -1. These keys begin with a lower-case
        /// letter, so any code that builds them from a string has to keep that case.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("-1")] public int pointsPickerCI1 { get { return (int)this["pointsPickerCI1"]; } set { this["pointsPickerCI1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int pointsPickerCI2 { get { return (int)this["pointsPickerCI2"]; } set { this["pointsPickerCI2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int pointsPickerCI3 { get { return (int)this["pointsPickerCI3"]; } set { this["pointsPickerCI3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int pointsPickerCI4 { get { return (int)this["pointsPickerCI4"]; } set { this["pointsPickerCI4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int pointsPickerCI5 { get { return (int)this["pointsPickerCI5"]; } set { this["pointsPickerCI5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int pointsPickerCI6 { get { return (int)this["pointsPickerCI6"]; } set { this["pointsPickerCI6"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int barsPickerCI1 { get { return (int)this["barsPickerCI1"]; } set { this["barsPickerCI1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int barsPickerCI2 { get { return (int)this["barsPickerCI2"]; } set { this["barsPickerCI2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int barsPickerCI3 { get { return (int)this["barsPickerCI3"]; } set { this["barsPickerCI3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int barsPickerCI4 { get { return (int)this["barsPickerCI4"]; } set { this["barsPickerCI4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int barsPickerCI5 { get { return (int)this["barsPickerCI5"]; } set { this["barsPickerCI5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int barsPickerCI6 { get { return (int)this["barsPickerCI6"]; } set { this["barsPickerCI6"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int linesPickerCI1 { get { return (int)this["linesPickerCI1"]; } set { this["linesPickerCI1"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int linesPickerCI2 { get { return (int)this["linesPickerCI2"]; } set { this["linesPickerCI2"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int linesPickerCI3 { get { return (int)this["linesPickerCI3"]; } set { this["linesPickerCI3"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int linesPickerCI4 { get { return (int)this["linesPickerCI4"]; } set { this["linesPickerCI4"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int linesPickerCI5 { get { return (int)this["linesPickerCI5"]; } set { this["linesPickerCI5"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")] public int linesPickerCI6 { get { return (int)this["linesPickerCI6"]; } set { this["linesPickerCI6"] = value; } }
        /// <summary>
        /// Starts False, and because it is user scoped each Windows user keeps their own value once
        /// it is saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")] public bool ColorPickerVisible { get { return (bool)this["ColorPickerVisible"]; } set { this["ColorPickerVisible"] = value; } }
        /// <summary>
        /// Point's type converter parses the default string, so "0, 0" yields the origin; both
        /// dialog positions start there.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point ColorPickerPosition { get { return (Point)this["ColorPickerPosition"]; } set { this["ColorPickerPosition"] = value; } }
        /// <summary>
        /// The name is also the saved key, so changing its spelling would leave stored positions
        /// behind and fall back to 0, 0.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")] public Point FormatBodersPosition { get { return (Point)this["FormatBodersPosition"]; } set { this["FormatBodersPosition"] = value; } }
        /// <summary>
        /// Starts False and is stored per user, like every other setting in this class.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")] public bool KnowRegistryUser { get { return (bool)this["KnowRegistryUser"]; } set { this["KnowRegistryUser"] = value; } }
    }
}
