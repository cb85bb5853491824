namespace ChartTamer
{
    /// <summary>
    /// Heading of a section of a dialog: the common controls' group heading.
    /// </summary>
    public class HeaderLabel : CommonControls.GroupLabel
    {
    }
}
