namespace UDL
{
    /// <summary>
    /// An editor control hosted by the dialog for one provider: the dialog hands it the current
    /// connection string and takes the edited one back.
    /// </summary>
    public interface IUDLEditor
    {
        /// <summary>
        /// Gets/Sets the connection string being edited
        /// </summary>
        string ConnectionString { get; set; }
    }
}
