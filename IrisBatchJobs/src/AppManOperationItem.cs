namespace Iris.BatchJobs
{
    /// <summary>
    /// One entry of the App Manager operation combo box in dlgJobDetails; the combo box shows Name
    /// (its DisplayMember) and the entry's position is what the job stores.
    /// </summary>
    public class AppManOperationItem
    {
        /// <summary>
        /// Text shown in the combo box, e.g. "Upload dataset".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The operation SolrivoAppMan.exe runs for this entry.
        /// </summary>
        public AppManOperationEnum Type { get; set; }
    }
}
