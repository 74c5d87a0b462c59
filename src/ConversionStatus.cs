namespace SelreVia
{
    /// <summary>
    /// State of a conversion task, one for each IDS_TXT_STATUS_* / IDS_TXT_STAT_* text.
    /// </summary>
    public enum ConversionStatus
    {
        Waiting,
        Processing,
        Paused,
        Converted
    }
}
