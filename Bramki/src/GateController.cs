/*
 * Declares the operations a gate controller can be told to perform and the configuration statuses
 * it can report. It also declares the interface a gate's on-screen control implements, so callers
 * can set its status, blink it, and mark its input or output controller as open, closed or
 * cleared.
 */
namespace Bramki
{
    public enum GateControllerOperation
    {
        None,
        OpenGate,
        CloseGate,
        InvertGateMode,
        GateModeAsService,
        GateModeAsNormal,
        BeginListening,
        ChangeConfiguration,
        LightRed,
        LightYellow,
        LightGreen,
        // The name FrmBramki uses for None.
        NoOperation = None,
    };

    public enum GateConfigurationStatusType
    {
        Ok,
        NormalMode,
        ServiceMode,
        /// <summary>
        /// InvalidConfiguration is pinned at 6, so the values 3 to 5 have no name.
        /// </summary>
        InvalidConfiguration = 6
    }

    public interface IGateControl
    {
        void RemoveSelection();

        GateConfigurationStatusType GateStatus { get; set; }

        void SetControllerConfigurationStatus(GateConfigurationStatusType status);

        void StartBlinking();
        void StopBlinking();
        void MarkControllerAsOpen(bool isInputController);
        void MarkControllerAsClosed(bool isInputController);
        void ClearMarkupController(bool isInputController);

    }
}
