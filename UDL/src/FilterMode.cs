namespace UDL
{
    /// <summary>
    /// How ConnectionStringDialog.Filters is applied to the listed providers.
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// Only the providers named in Filters are listed.
        /// </summary>
        Include,

        /// <summary>
        /// Every provider except those named in Filters is listed.
        /// </summary>
        Exclude
    }
}
