namespace pr
{
    // --- Wnd messages ------------------------------------------

    public enum PR_WND_MESSAGE 
    {
        /// <summary>
        /// The codes 0 to 18 are all assigned. Each value is fixed explicitly, so reordering does
        /// not renumber them.
        /// </summary>
        PR_WM_UVLEDWARMING     = 0,

        PR_WM_PAGECAPTURED     = 1, // A new page has been captured
        PR_WM_IMAGECAPTURED    = 2, // A new image has been captured
        PR_WM_CAPTURESTARTED   = 3, // Capturing of an image with manual start has been started
        PR_WM_NOIMAGEINFO      = 4, // Capturing of an image with manual start can't be started
        PR_WM_PREVIEWCAPTURED  = 5, // Preview has been remotely captured
        PR_WM_MOTIONDETECTION  = 6, // Document(s) movement has been detected
        PR_WM_BUTTON           = 7, // State of some button changed
        PR_WM_POWER            = 8, // State of the power changed
        PR_WM_CONNECTION       = 9, // Some change in connection with device
        PR_WM_DOCFRAMEFOUND    = 10, // Reported once frame has been found
        PR_WM_FGCAP            = 11,
        PR_WM_RFAUTH_BEGIN     = 12, // Reached begin of authentication
        PR_WM_RFAUTH_WAIT4INPUT= 13, // Reached begin of data authentication
        PR_WM_RFAUTH_DONE      = 14, // Finished authentication
        PR_WM_RFFILE_BEGIN     = 15, // Reached begin of reading file
        PR_WM_RFFILE_DONE      = 16,
        PR_WM_RFFILE_CHECKED   = 17,
        PR_WM_DEVICE_UPDATE    = 18, // Some change detected in the reader state
        /// <summary>
        /// Marks the top of the range. The values 19 to 30 have no name here.
        /// </summary>
        PR_WM_LAST_VALUE       = 31
    };
}
