namespace ChartTamer
{
    public enum eResourceID
    {
        IDS_STANDARD_COLORS,
        IDS_NONE
    }

    /// <summary>
    /// The user interface texts, by resource id.
    /// </summary>
    public static class Language
    {
        public static string Item(eResourceID id)
        {
            return id == eResourceID.IDS_NONE ? "None" : "Standard Colors";
        }
    }
}
