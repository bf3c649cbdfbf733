/*
 * Routes the designer's new-report and wizard commands to CustomWizard, opening an empty report
 * first if the panel has none, and marks those commands handled.
 */
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;

namespace ModulRaportow {
    public class WizardCommandHandler : ICommandHandler {
        private XRDesignPanel panel;

        public WizardCommandHandler(XRDesignPanel panel) {
            this.panel = panel;
        }

        #region ICommandHandler Members
        public virtual bool CanHandleCommand(ReportCommand command) {
            switch (command) {
                case ReportCommand.NewReport:
                case ReportCommand.NewReportWizard:
                case ReportCommand.Wizard:
                    return true;
            }
            return false;
        }

        public virtual void HandleCommand(ReportCommand command, object[] args, ref bool handled) {
            // Commands other than the three listed return here with handled left as the caller
            // passed it.
            if(!CanHandleCommand(command)) {
                return;
            }
            // CustomWizard is built on panel.Report, so a blank XtraReport is opened first when
            // nothing is loaded.
            if( panel.Report == null) {
                panel.OpenReport(new XtraReport());
            }
            CustomWizard wizard = new CustomWizard(panel.Report);
            wizard.Run(command);
            handled = true;
        }
        #endregion
    }
}
