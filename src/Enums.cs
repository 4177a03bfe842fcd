namespace Diagnostic_downloader
{
    public enum JCDLAction
    {
        DownloadArchive,
        DownloadArchiveError,
        DeleteArchive,
        DeleteArchiveError,
        NoneAction
    }

    /// <summary>
    /// These are the steps of the archive download sequence, listed roughly in the order they run.
    /// </summary>
    public enum JCDLDownloading
    {
        KillRefresher,
        WaitToKillRefresher,
        KillDiagConc,
        WaitToKillDiagConc,
        BeginArchivePrepare,
        BeginDeletingArchive,
        WaitToDeletingArchive,
        WaitToEndArchivePrepare,
        BeginDownloading,
        WaitToEndDownloading,
        AddInfToAcces,
        BeginRefresh,
        WaitToStartRefresher,
        WaitToStartArchivePrepare,
        NoneAction
    }
}
