/*
 * Shows the selected gate controller's name, IP address and port, and lets the user enter a new IP
 * address and port only after ticking a confirmation box. Setting ControllerSelection fills the
 * labels. Ticking the confirmation enables the factory-address box and the save button, and
 * unticking the factory-address box unlocks the IP and port fields. Saving checks both fields,
 * stores the IP text on the selection, raises SaveConfiguration and hides the control.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Narzedzia;

namespace Bramki.Controls
{
	public partial class ChangeConfigurationControl : DevExpress.XtraEditors.XtraUserControl
	{
		private Bramki.TicketGates.GateControllerSelection _selectedController;

		public ChangeConfigurationControl()
		{
			InitializeComponent();
		}

		public event EventHandler SaveConfiguration;

		public Bramki.TicketGates.GateControllerSelection ControllerSelection
		{
			get
			{
				return _selectedController;
			}
			set
			{
				_selectedController = value;
				// A null selection leaves the labels showing whatever they held before.
				LoadData();
			}
		}

		private void LoadData()
		{
			if (_selectedController == null)
			{
				return;
			}

			lblControllerIpAddress.Text = _selectedController.IpAddress;
			lblControllerName.Text = _selectedController.Name;
			lblControllerPort.Text = _selectedController.Port.ToString();
		}

		public void SetDefaultValues()
		{
			// When called from a non-UI thread, the call re-runs itself on the control's thread
			// and this pass stops.
			if (chkConfirmChangeConfiguration.InvokeRequired)
			{
				chkConfirmChangeConfiguration.Invoke(new CheckEdiDelegate(SetDefaultValues));
				return;
			}

			chkConfirmChangeConfiguration.Checked = false;
			txtPort.Text = "3417".Napis();
			txtIpAddress.Text = "192.168.0.52".Napis();
		}

		private void HandlerChangeConfigurationSelected(object sender, EventArgs e)
		{
			chkFactoryIPAddress.Enabled = chkConfirmChangeConfiguration.Checked;
			// Clearing the confirmation forces the factory box back on, and its CheckedChanged
			// handler then disables the IP and port fields again.
			if (!chkFactoryIPAddress.Enabled && !chkFactoryIPAddress.Checked)
			{
				chkFactoryIPAddress.Checked = true;
			}

			btnSave.Enabled = chkConfirmChangeConfiguration.Checked;
		}

		private void HandlerChangeFactoryIpAddressClick(object sender, EventArgs e)
		{
			txtIpAddress.Enabled = !chkFactoryIPAddress.Checked;
		    txtPort.Enabled = !chkFactoryIPAddress.Checked;
		}

		private void HandlerSaveConfigurationClick(object sender, EventArgs e)
		{
            IPAddress iPAddress;
            // Both fields are checked before any message is shown, so the user sees one box for
            // each bad field.
            bool showError = string.IsNullOrEmpty(txtIpAddress.Text) || !IPAddress.TryParse(txtIpAddress.Text, out iPAddress);

            int port;
		    bool portError = string.IsNullOrEmpty(txtPort.Text) || !int.TryParse(txtPort.Text, out port);

			if (showError)
			{
                MessageBox.Show("Wprowadzono niepoprawny format adresu IP kontrolera".Napis(), string.Empty);
			}
            if (portError)
            {
                MessageBox.Show("Wprowadzono niepoprawny format portu kontrolera".Napis(), string.Empty);
            }

            if(showError || portError) 
			{
				return;
			}

            // The address is set before the event is raised, so handlers can read it through
            // ControllerSelection.
            _selectedController.FactoryIpAddress = txtIpAddress.Text;
			if (SaveConfiguration != null)
			{
				SaveConfiguration(this, new EventArgs());
			}

			Hide();
		}

		private void HandlerCancelButtonClick(object sender, EventArgs e)
		{
			Hide();
		}

		private delegate void CheckEdiDelegate();
	}
}
