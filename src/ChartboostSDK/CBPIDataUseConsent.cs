namespace ChartboostSDK
{
    // Data use consent from the user
    public enum CBPIDataUseConsent
    {
        /// <summary>
        /// Unknown is -1, so a zero default means NoBehavioral, not Unknown.
        /// </summary>
        Unknown = -1,
        NoBehavioral = 0,
        YesBehavioral = 1
    };
}
