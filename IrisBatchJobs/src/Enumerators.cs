/*
 * Shared contract for collection elements, plus the status message kinds.
 */
namespace Iris.BatchJobs
{
    public interface IConfigurationElementCollectionElement
    {
        string ElementKey { get; }
    }
    /// <summary>
    /// Selects the status label colours used by the ShowMessage extension.
    /// </summary>
    public enum MessageType { None, Info, Warning, Error }
}
