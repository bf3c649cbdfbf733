/*
 * Lets a user simulate ticket reads at a gate. The provider constructor fills the gate list and
 * both zone lists, and the read-only properties turn the typed code and the selected values into
 * call arguments. The test button shows which operation the provider returns for the read. The
 * pass button makes the same check and moves the ticket from the first zone to the second only
 * when that check returns OpenGate. The click handlers rely on the constructor that takes a
 * provider.
 */
using System;
using System.Windows.Forms;
using Bramki.DataProvider;
using Bramki.TicketGates.Enums;

namespace Bramki
{
    public partial class FrmTicketNumber : Kontrolki.FrmFormDialog
    {
        private readonly GateDataProvider _dataProvider;

        public FrmTicketNumber(GateDataProvider dataProvider) : this()
        {
            _dataProvider = dataProvider;
            cbxGates.Properties.DataSource = _dataProvider.GetTicketGates();
            cbxZoneFrom.Properties.DataSource = _dataProvider.GetTicketZones();
            cbxZoneTo.Properties.DataSource = _dataProvider.GetTicketZones();
        }

        public string TicketNumber
        {
            get { return txtTicketNumber.Text;}
        }

        public int TicketZoneFrom
        {
            // If nothing is selected, EditValue is null and the result is 0; otherwise the stored
            // value (ZoneId) must be a boxed int, or the unboxing cast throws
            // InvalidCastException.
            get { return cbxZoneFrom.EditValue == null ? 0 : (int) cbxZoneFrom.EditValue; }
        }

        public int TicketZoneTo
        {
            get { return cbxZoneTo.EditValue == null ? 0 : (int)cbxZoneTo.EditValue; }
        }

        public int GateId
        {
            get { return cbxGates.EditValue == null ? 0 : (int)cbxGates.EditValue; }
        }

        public FrmTicketNumber()
        {
            InitializeComponent();
        }

        private void HandlerTestTicketClick(object sender, EventArgs e)
        {
            lblCheckTicketResult.Text =
                _dataProvider.GetOperationByReadData(TicketNumber, GateId, TicketZoneFrom,
                                                     TicketGateType.Obvolio).ToString();
        }

        private void HandlerPassTicketGateClick(object sender, EventArgs e)
        {
            GateControllerOperation operation = _dataProvider.GetOperationByReadData(TicketNumber, GateId, TicketZoneFrom, TicketGateType.Obvolio);
            // Any result other than OpenGate is shown as-is, and the ticket is not updated.
            if (operation != GateControllerOperation.OpenGate)
            {
                lblCheckTicketResult.Text = operation.ToString();
                return;
            }
            lblCheckTicketResult.Text = _dataProvider.UpdateTicketInfo(GateId, TicketNumber, TicketZoneFrom, TicketZoneTo) 
                ? "Klient przeszedł. Bilet w nowej strefie" 
                : "Błąd podczas aktualizacji biletu";

        }
    }
}
