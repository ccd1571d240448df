/*
 * Declares the enums shared across the program: button and selection-destination states,
 * control-box request kinds, connection and document events, and the file-verification results
 * that Program.ProcessArgs switches on.
 */
namespace CTNet
{
    public enum btnState        {off, on};
    public enum boxSelDest      {off, boxNumMag, chkBoxCtrl, dfRetriever, document};
    public enum cbcBoxSelTypes  
    {
        boxSets,
        delBoxSet,
        delAllBoxSets,
        updateSel,
        newCHSet,
        newCHSelIndex,
        newCBCSelIndex,
        setCBCState
    }
    public enum ctEvent
    { 
        connected, 
        connectFail, 
        cbcBoxSetsFileNack, 
        cbcBoxUnSel, 
        cbcBoxSets,
        cbcBoxSelReq,
        dfrBoxSelReq,
        boxSelOff,
        shutdown,
        saveDoc,
        saveUnlockDoc,
        docLock,
        docUnLock,
        cbcBoxSetsReq
    }

    /// <summary>
    /// Only fileOk, and noZipFile once the user finds the zip, let ProcessArgs start the form; each
    /// other value aborts the launch.
    /// </summary>
    public enum verifyFile
    {
        fileOk,
        exception,
        nullEmptyPath,
        nullEmptyFileName,
        nullWorkFolder,
        notDocFile,
        noPortFile,
        noZipFile
    }
}
