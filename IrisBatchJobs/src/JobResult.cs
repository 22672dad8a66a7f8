/*
 * Enumerations for job results, job kinds, data sources, selection modes and operations.
 */
namespace Iris.BatchJobs
{
    public enum JobResult { None, NoDataFound, Processed, Success, Failed }

    public enum JobType { DataImport, WebUpload, DataExport, AppManager, Custom }
    public enum DataSourceType { None, File, Database }
    public enum CollectionSelectionEnum { Single, Range, Custom }
    public enum AppManOperationEnum { UploadDataset, SyncInbox }
}
