/*
 * Declares parameterless operations that each return only a bool, plus integer-keyed string
 * accessors; the interface holds no state and fixes no call order, leaving both to implementers.
 */
namespace IXVOTEC.IXVOTEC
{
    public interface ePOSDLL
    {
        #region PaxAPI

        bool PAX_Configuration();

        bool PAX_Initialisation();

        bool PAX_GenericFunction();

        bool PAX_SyncTMS();

        bool PAX_DownloadTPK();

        bool PAX_DownloadADK();

        bool PAX_DownloadParam();

        bool PAX_DownloadApp();

        bool PAX_Restart();

        bool PAX_Settle();

        bool PAX_Void();

        bool PAX_PreauthCompletion();


        bool PAX_TipAdjust();

        bool PAX_Preauth();

        bool PAX_Refund();

        bool PAX_PreReceipt();

        bool PAX_SaleWithTip();

        bool PAX_Sale();

        bool PAX_GetVersion();

        bool PAX_LastReceipt();

        bool PAX_DuplicateReceipt();

        bool PAX_OfflineAuth();

        bool PAX_DetailReport();
        #endregion

        #region PAX Variables

        /// <summary>
        /// Valid keys, and the result for an unknown key, are left to the implementation.
        /// </summary>
        string GetVariable(int I);

        /// <summary>
        /// The bool result is the only signal of whether the write was accepted.
        /// </summary>
        bool SetVariable(int I, string Data);

        #endregion
    }
}
