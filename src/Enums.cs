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

    /// <summary>
    /// Positions of the status line that WriteToStatusLine serves.
    /// </summary>
    public enum STATUS_BAR
    {
        ACTION = 2,
        FINISHED_PERCENT = 4
    }

    /// <summary>
    /// Position of the action text on the status line.
    /// </summary>
    public enum StatusLine2
    {
        text = 2
    }

    /// <summary>
    /// Each name is the SetJCDLComponentsAction case its callers mean.
    /// </summary>
    public enum TextStatusMessage
    {
        buttonJCDLErase = 2,
        jcdlConnect = 3,
        menu = 4,
        jcdlTabFilling = 5,
        bottonUploadJCDL = 9
    }
}
