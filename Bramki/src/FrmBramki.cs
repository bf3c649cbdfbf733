/*
 * Shows one gate tile for each configured ticket gate and drives those gates from a single form.
 * Gate objects are created and started once, either on load when IsAutostart is set or after an
 * operator logs in. Starting gates, changing one controller's configuration and switching all
 * gates between normal and service mode run on one BackgroundWorker, with a confirmation dialog
 * and a synchronization overlay in front. While gates run, their reading and passage events are
 * turned into LED colours, LCD texts, open/close commands and ticket records through
 * GateDataProvider. A timer refreshes the per-zone ticket count grid every 10 seconds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Bramki.Controls;
using Bramki.DataProvider;
using Bramki.TicketGates;
using Bramki.TicketGates.EventArguments;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.Providers;
using DanePobrane;
using Kontrolki;
using Narzedzia;
using DevExpress.XtraGrid.Columns;
using SQLDostep;

namespace Bramki
{
    public partial class FrmBramki : FrmForm
    {
        private SqlPolaczenie P;
        private SpSplitContainer spSplitContainer1;
        private SynchronizationControl _synchronizationControl;
        private ChangeConfigurationControl _changeConfigurationControl;
        /// <summary>
        /// Set when the user clicks a controller on a tile. SetButtonsEnablity enables the
        /// configuration button only while this is non-null, and it is cleared after a successful
        /// reconfiguration followed by a new listening start.
        /// </summary>
        private GateControllerSelection _selectedGateController;
        private GateDataProvider _gateDataProvider;
        /// <summary>
        /// Remembered so the highlight of the previously chosen tile can be removed when a
        /// different tile is chosen.
        /// </summary>
        private IGateControl _lastSelectedController;
        /// <summary>
        /// Loaded once in InitializeObjects. Entry i is bound to _gates[i], so this list must not
        /// hold more than the 15 tiles in _gates.
        /// </summary>
        private IList<TicketGateInfo> _ticketGates;
        /// <summary>
        /// The 15 designer tiles, in the same order as their columns in layoutGates, so index i
        /// means the same gate here and in _ticketGates.
        /// </summary>
        private readonly List<BramkaObrazek> _gates = new List<BramkaObrazek>();
        private bool _useLogger;
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Set by BeginListeningTicketGates; once true, both InitializeTicketGates and
        /// BeginListeningTicketGates return at once.
        /// </summary>
        private bool _isSynchronized;
        /// <summary>
        /// When true, InitializeTicketGates wires the first two tiles to gates created from null,
        /// using the fake handlers, instead of the configured list.
        /// </summary>
        private bool _runTest;
        private bool _czyZalogowany;
        /// <summary>
        /// Set by the Exit button so that HandlerGateFormClosing does not ask for confirmation a
        /// second time.
        /// </summary>
        private bool _wychodzi;
        private bool _allowListening;
        private bool _isAutostart;
        /// <summary>
        /// Guards RunTicketGates so gates are created and started at most once, whether through
        /// autostart or through a login.
        /// </summary>
        private bool _isGateConfigured;
        /// <summary>
        /// Gates whose LCD is not showing the advertising text, keyed by gate id. Each holds a
        /// stopwatch started at that gate's latest valid ticket read.
        /// </summary>
        private readonly ConcurrentDictionary<int, Stopwatch> _gatesWithoutCommercialMessage = new ConcurrentDictionary<int, Stopwatch>();

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        public FrmBramki()
        {
            P = new SqlPolaczenie();
            // InitializeComponent must run first, because InitializeObjects fills _gates from the
            // designer fields and ShowGates needs _ticketGates, which InitializeObjects loads.
            InitializeComponent();
            // TopMost is cleared while a debugger is attached; HandlerLoginClick likewise sets
            // TopMost again only when no debugger is attached.
            if (Debugger.IsAttached)
            {
                TopMost = false;
            }

            InitializeObjects();
            ShowGates();
            // The form starts logged out, with the operator buttons hidden.
            ZmienUstawienieKlawiszy(false);
            Load += HandlerGatesLoad;
        }

        /// <summary>
        /// ustawienie używania logger'a.
        /// </summary>
        public bool UseLoggger
        {
            get { return _useLogger; }
            set { _useLogger = value; }
        }

        private void HandlerGatesLoad(object sender, EventArgs e)
        {
            // The test ticket button shows only when the "BramkiDebug" semaphore has a non-empty
            // value.
            btnTestTicket.Visible = Narzedzia.Semafory._WartoscSemafora("BramkiDebug").Length > 0;

            // Without autostart, gates are started only by a successful login in
            // HandlerLoginClick.
            if (IsAutostart)
            {
                RunTicketGates();
            }
        }

        /// <summary>
        /// Ustawienia wymaganych do pokazania kontrolek w zależności od używanego kontrolera.
        /// </summary>
        private void ShowGates()
        {
            // Reveals the first n tiles, where n is the number of configured gates; the remaining
            // tiles stay hidden as set in the designer.
            for (int i = 0; i < _ticketGates.Count; i++)
            {
                _gates[i].Visible = true;
            }
        }

        /// <summary>
        /// inicjalizacja bramek.
        /// </summary>
        private void InitializeTicketGates()
        {
            // Gate objects are created only until listening has started.
            if (_isSynchronized)
            {
                return;
            }

            if (!_runTest)
            {
                for (int i = 0; i < _ticketGates.Count; i++)
                {
                    _gates[i].GateControllerSelected += HandlerGateControllerSelected;
                    // Each tile gets a gate object built from its matching configuration entry.
                    // Event handlers are attached here, before BeginListeningTicketGates starts
                    // listening.
                    _gates[i].TicketGate = TicketGateFactory.CreateTicketGate(_ticketGates[i]);
                    _gates[i].TicketGate.DataReading += HandlerTicketGateDataReading;
                    _gates[i].TicketGate.CustomerPassedByGate += HandlerTicketGateCustomerPassedByGate;
                    _gates[i].AllowSelection = true;
                }
            }
            else
            {
                // Test mode always uses the first two tiles and makes them visible, whatever the
                // configured list holds.
                for (int i = 0; i < 2; i++)
                {
                    _gates[i].Visible = true;
                    _gates[i].GateControllerSelected += HandlerGateControllerSelected;
                    _gates[i].TicketGate = TicketGateFactory.CreateTicketGate(null);
                    _gates[i].TicketGate.DataReading += HandlerTicketFakeReading;
                    _gates[i].TicketGate.CustomerPassedByGate += HandlerTicketFakeGatePassed;
                    _gates[i].AllowSelection = true;
                }
            }
        }

        private void HandlerTicketFakeGatePassed(object sender, TicketGateCustomerPassedEventArgs e)
        {
            // Records the passage with fixed values in place of the gate id and ticket, then
            // clears the opened mark on the tile's input or output side.
            _gateDataProvider.UpdateTicketInfo(1, "ok", e.ZoneFrom, e.ZoneTo);

            IGateControl gateControl = GetGateControlByTicketGateId(e.GateId);
            if (gateControl == null)
            {
                return;
            }

            gateControl.ClearMarkupController(e.IsInput);
        }

        private void HandlerTicketFakeReading(object sender, TicketGateDataReadingEventArgs e)
        {
            // Fake readings go through the same decision path as real ones.
            HandlerTicketGateDataReading(sender, e);
        }

        /// <summary>
        /// Przechwytuje zdarzenie przejścia klienta przez bramkę.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandlerTicketGateCustomerPassedByGate(object sender, TicketGateCustomerPassedEventArgs e)
        {
            // Exceptions are logged, so a failure in one passage does not escape the gate's event.
            try
            {
                // The passage is stored first; the tile markup is cleared only if a tile exists
                // for that gate id.
                _gateDataProvider.UpdateTicketInfo(e.GateId, e.Ticket, e.ZoneFrom, e.ZoneTo);

                IGateControl gateControl = GetGateControlByTicketGateId(e.GateId);
                if (gateControl != null)
                {
                    gateControl.ClearMarkupController(e.IsInput);
                }
            }
            catch (Exception ex)
            {
                TicketGateLogger.WriteLog("Przejscie przez bramke", ex.Message, false);
            }
        }

        /// <summary>
        /// Joins the two advertising texts with '~'. For example "A" and "B" give "A~B"; only "B"
        /// gives "~B"; neither gives an empty string.
        /// </summary>
        private string GetCommercialMessage()
        {
            var str = (string.IsNullOrEmpty(Parametry.TekstReklamowy1) ? string.Empty : Parametry.TekstReklamowy1);
            if (!string.IsNullOrEmpty(Parametry.TekstReklamowy2))
            {
                str += string.Format("~{0}", Parametry.TekstReklamowy2);
            }

            return str;
        }

        /// <summary>
        /// Metoda przechwytująca zdarzenie odczytu danych.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandlerTicketGateDataReading(object sender, TicketGateDataReadingEventArgs e)
        {
            try
            {
                // A null reading is ignored. An empty string or "0" still goes through the steps
                // below.
                if (e.Value == null)
                {
                    return;
                }

                // The data provider chooses the action from the read value, the gate id, the
                // source zone and the gate type. This happens before the LCD bookkeeping, but the
                // action is applied only after it.
                GateControllerOperation gateControllerOperation = _gateDataProvider.GetOperationByReadData(e.Value.ToString(),
                    e.GateController.GateId, e.GateController.ZoneFrom, e.GateController.GateType);
                // A read counts as a valid ticket when its text is non-empty and not "0".
                var validTicket = !string.IsNullOrEmpty(e.Value.ToString()) && !e.Value.ToString().Equals("0");
                if (validTicket)
                {
                    // While a valid ticket is being handled, the LCD no longer shows advertising.
                    // Each gate is tracked below and restored only once.
                    _gatesWithoutCommercialMessage[e.GateController.GateId] = Stopwatch.StartNew();
                    TicketGateLogger.WriteLog("Data reading event handler", string.Format("Value = {0}", e.Value), !UseLoggger);
                }
                else
                {
                    // The advertising text is sent again only after 2000 ms without a valid read.
                    // For example, with a valid read at t=0 and idle reads at t=1500 and t=2100,
                    // only the read at t=2100 sends the message. After that the gate's entry is
                    // removed, which suppresses repeats until its next valid read.
                    Stopwatch gateStopwatch;
                    if (_gatesWithoutCommercialMessage.TryGetValue(e.GateController.GateId, out gateStopwatch)
                        && gateStopwatch.ElapsedMilliseconds > 2000
                        && _gatesWithoutCommercialMessage.TryRemove(e.GateController.GateId, out gateStopwatch))
                    {
                        e.GateController.SendLcdMessage(GetCommercialMessage());
                    }
                }

                // With no operation, only the LCD bookkeeping above has taken effect.
                if (gateControllerOperation == GateControllerOperation.NoOperation)
                {
                    return;
                }

                // The tile may be null; then hardware commands still run but no markup changes.
                IGateControl gateControl = GetGateControlByTicketGateId(e.GateController.GateId);
                // The operation is compared with each action in turn; a single value matches at
                // most one of these branches.
                if (gateControllerOperation == GateControllerOperation.InvertGateMode)
                {
                    e.GateController.InvertGateMode();
                }

                if (gateControllerOperation == GateControllerOperation.LightGreen)
                {
                    e.GateController.LightLeds(Color.Green);
                }

                if (gateControllerOperation == GateControllerOperation.LightRed)
                {
                    e.GateController.LightLeds(Color.Red);
                }

                if (gateControllerOperation == GateControllerOperation.LightYellow)
                {
                    e.GateController.LightLeds(Color.Yellow);
                }

                if (gateControllerOperation == GateControllerOperation.OpenGate)
                {
                    // The success text is sent before opening. The result of OpenGate is read
                    // through Result, which waits for it on the calling thread.
                    e.GateController.SendLcdMessage(e.GateController.LcdSuccessMessage);
                    TicketGateResponseType response = e.GateController.OpenGate(e.Value.ToString()).Result;

                    // When opening fails, the tile is not marked as open.
                    if (response != TicketGateResponseType.Success)
                    {
                        return;
                    }
                    if (gateControl != null)
                    {
                        gateControl.MarkControllerAsOpen(e.GateController.IsInput);
                    }
                }

                if (gateControllerOperation == GateControllerOperation.CloseGate)
                {
                    // The error text is sent before closing. The tile is marked closed only on
                    // success, but the rejected ticket is logged either way.
                    e.GateController.SendLcdMessage(e.GateController.LcdErrorMessage);
                    TicketGateResponse response = e.GateController.CloseGate();
                    if (response.Result == TicketGateResponseType.Success)
                    {
                        if (gateControl != null)
                        {
                            gateControl.MarkControllerAsClosed(e.GateController.IsInput);
                        }
                    }

                    TicketGateLogger.WriteLog("Ticket authorization failed", String.Format("Ticket = '{0}' is not valid, GateId = '{1}', Output zone = '{2}', Controller IP Address: '{3}'", e.Value, e.GateController.GateId, e.GateController.ZoneFrom, e.GateController.IpAddress), false);
                }
            }
            catch (Exception exception)
            {
                TicketGateLogger.WriteLog("Odczytywanie danych z bramki", exception.Message, false);
            }
        }

        /// <summary>
        /// Akcja wykonywana przy zaznaczeniu przez użytkownika jednego z wyświetlanych kontrolerów.
        /// </summary>
        /// <param name="sender">kontrolka będąca wyzwalaczem zdarzenia.</param>
        /// <param name="e">argumenty przekazywane przez wyzwalacz.</param>
        private void HandlerGateControllerSelected(object sender, GateControllerSelectionEventArgs e)
        {
            // Clicking the same tile again keeps its selection; only a different tile clears the
            // old one.
            if (_lastSelectedController != null && (_lastSelectedController != e.GateControl))
            {
                _lastSelectedController.RemoveSelection();
            }

            // Configuration can be opened only while neither the configuration panel nor the
            // synchronization overlay is visible.
            btnChangeConfiguration.Enabled = !_changeConfigurationControl.Visible && !_synchronizationControl.Visible;
            _lastSelectedController = e.GateControl;
            _selectedGateController = new GateControllerSelection(e.Argument, e.TicketGate);
        }

        /// <summary>
        /// Zainicjalizowanie obiektów i zmiennych.
        /// </summary>
        private void InitializeObjects()
        {
            // The order must match the column order and _ticketGates, because tiles are matched to
            // gates by index.
            _gates.AddRange(new[]
                                {
                                    bramkaObrazek1, bramkaObrazek2, bramkaObrazek3, bramkaObrazek4, bramkaObrazek5,
                                    bramkaObrazek6, bramkaObrazek7, bramkaObrazek8, bramkaObrazek9, bramkaObrazek10,
                                    bramkaObrazek11, bramkaObrazek12, bramkaObrazek13, bramkaObrazek14, bramkaObrazek15
                                });

            _gateDataProvider = new GateDataProvider();
            _backgroundWorker = new BackgroundWorker();
            // Every long gate operation goes through this one worker, which receives the
            // GateControllerOperation as its argument.
            _backgroundWorker.DoWork += HandlerBackgroundWorkerDoWork;
            _backgroundWorker.RunWorkerCompleted += HandlerBackgroundWorkerRunWorkerCompleted;

            _changeConfigurationControl = new ChangeConfigurationControl();
            _changeConfigurationControl.Visible = false;
            _changeConfigurationControl.Dock = DockStyle.Fill;
            // Saving in the configuration panel leads to a confirmation and then to a
            // ChangeConfiguration run on the worker.
            _changeConfigurationControl.SaveConfiguration += (o, args) => RunOperation();

            _synchronizationControl = new SynchronizationControl();
            _synchronizationControl.Visible = false;
            _synchronizationControl.Dock = DockStyle.Fill;

            // The gate list is read once, when the form is built; later changes need a new form.
            _ticketGates = _gateDataProvider.GetTicketGates();
        }

        private void HandlerBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Also hides the overlay, which SetButtonsEnablity(true) has already hidden at the end
            // of DoWork.
            _synchronizationControl.Hide();
        }

        /// <summary>
        /// Runs on the worker thread, so button and overlay changes go through SetButtonsEnablity,
        /// which marshals to the UI thread.
        /// </summary>
        private void HandlerBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            SetButtonsEnablity(false);
            var operation = (GateControllerOperation)e.Argument;
            if (operation == GateControllerOperation.BeginListening)
            {
                BeginListeningTicketGates();
            }

            if (operation == GateControllerOperation.ChangeConfiguration)
            {
                ChangeGateControllerConfiguration();
            }

            if (operation == GateControllerOperation.GateModeAsNormal || operation == GateControllerOperation.GateModeAsService)
            {
                var isServiceMode = operation == GateControllerOperation.GateModeAsService;
                ChangeGatesMode(isServiceMode);
            }

            // The configuration panel is reset after every operation, not only after a
            // configuration change.
            _changeConfigurationControl.SetDefaultValues();
            SetButtonsEnablity(true);
        }

        /// <summary>
        /// Returns the localized confirmation text for the three operations that ask the user; any
        /// other operation, such as BeginListening, gives an empty string.
        /// </summary>
        private static string GetOperationMessage(GateControllerOperation operation)
        {
            if (operation == GateControllerOperation.ChangeConfiguration)
            {
                return Napisy.Napis("Czy na pewno chcesz zmienić konfiguracje wybranego kontrolera ?");
            }

            if (operation == GateControllerOperation.GateModeAsNormal)
            {
                return Napisy.Napis("Czy na pewno chcesz ustawić wszystkie bramki w tryb normalny ?");
            }

            return operation == GateControllerOperation.GateModeAsService ? Napisy.Napis("Czy na pewno chcesz ustawić wszystkie bramki w tryb serwisowy ?")
                : string.Empty;
        }

        /// <summary>
        /// Switches the operator buttons on or off with the login state. Logging out only hides
        /// buttons; gates that are already running keep running.
        /// </summary>
        private void ZmienUstawienieKlawiszy(bool pCzyZalogowany)
        {
            _czyZalogowany = pCzyZalogowany;
            btnChangeConfiguration.Visible = _czyZalogowany;
            btnSetNormalGateMode.Visible = _czyZalogowany;
            btnSetServiceGateMode.Visible = _czyZalogowany;
            btnDeleteTickets.Visible = _czyZalogowany;
            btnExit.Visible = _czyZalogowany;
            btnLogin.Text = _czyZalogowany ? Napisy.Napis("Wyloguj") : Napisy.Napis("Zaloguj");
        }

        /// <summary>
        /// Wykonanie lokalizacji tekstów na przyciskach
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            Text = Napisy.Napis("System kontroli bramek wejściowych");
            btnExit.Text = Napisy.Napis("Wyjdź");
            btnChangeConfiguration.Text = Napisy.Napis("Programuj");
            btnLogin.Text = Napisy.Napis("Zaloguj");
        }

        private void SetButtonsEnablity(bool isEnabled)
        {
            // When called from the worker thread, the call is re-sent through Invoke to the UI
            // thread and this pass returns.
            if (btnSetServiceGateMode.InvokeRequired)
            {
                var dlg = new SetButtonEnable(SetButtonsEnablity);
                Invoke(dlg, isEnabled);
                return;
            }

            // Re-enables the form in both cases, undoing Enabled = false from
            // SetSynchronizationViewInfo.
            Enabled = true;
            btnLogin.Enabled = isEnabled;
            btnExit.Enabled = isEnabled;
            btnDeleteTickets.Enabled = isEnabled;
            // Configuration additionally needs a selected controller.
            btnChangeConfiguration.Enabled = (isEnabled && _selectedGateController != null);
            btnSetServiceGateMode.Enabled = isEnabled;
            btnSetNormalGateMode.Enabled = isEnabled;
            // The overlay is visible exactly while the buttons are disabled.
            _synchronizationControl.Visible = !isEnabled;
        }

        /// <summary>
        /// Ustawienie możliwości startu słuchania.
        /// </summary>
        public bool AllowListening
        {
            get { return _allowListening; }
            set { _allowListening = value; }
        }

        /// <summary>
        /// Ustawienie startu programu wraz ze słuchaniem.
        /// </summary>
        public bool IsAutostart
        {
            get { return _isAutostart; }
            set { _isAutostart = value; }
        }

        /// <summary>
        /// Metoda rozpoczyna słuchanie bramek.
        /// </summary>
        private void BeginListeningTicketGates()
        {
            TicketGateLogger.WriteLog(string.Empty, "Invoke BeginListeningTicketGates() method", !UseLoggger);
            TicketGateLogger.WriteLog(string.Empty, string.Format("IsSychronized = {0}, AllowListening = {1}", _isSynchronized, AllowListening), !UseLoggger);
            // Listening is started only once and only when allowed.
            if (_isSynchronized || !AllowListening)
            {
                return;
            }

            foreach (BramkaObrazek gate in _gates)
            {
                // Tiles without a gate object, such as hidden tiles, are skipped.
                if (gate.TicketGate == null)
                {
                    continue;
                }

                try
                {
                    // The tile blinks while its gate tries to start listening.
                    gate.StartBlinking();
                    var response = gate.TicketGate.BeginListening();
                    // BeginListening reports success as a boolean; false marks the tile's
                    // configuration as invalid.
                    gate.GateStatus = response ? GateConfigurationStatusType.NormalMode : GateConfigurationStatusType.InvalidConfiguration;
                    if (gate.GateStatus == GateConfigurationStatusType.NormalMode)
                    {
                        // Only a gate that started listening is sent the advertising text.
                        gate.TicketGate.SendLcdMessage(true, GetCommercialMessage());
                    }

                    TicketGateLogger.WriteLog(string.Empty, string.Format("TicketGate BeginListening() result = {0}", gate.GateStatus), !UseLoggger);
                }
                catch (Exception e)
                {
                    // An exception marks only this gate invalid; the loop goes on to the next
                    // tile.
                    gate.GateStatus = GateConfigurationStatusType.InvalidConfiguration;
                    TicketGateLogger.WriteLog("gates synchronization", e.Message, false);
                }
                finally
                {
                    // Runs for each gate whether or not it succeeded, so after the loop the guard
                    // above blocks any later run.
                    _isSynchronized = true;
                    gate.StopBlinking();
                }
            }
        }

        private void HandlerExitClick(object sender, EventArgs e)
        {
            // Exit asks first, then only hides the form; closing goes through
            // HandlerGateFormClosing.
            DialogResult result = MessageBox.Show(Napisy.Napis(
                                                      "Czy jesteś pewny ,że chcesz wyłaczyć kontrolę bramek ?"), "",
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            _wychodzi = true;
            Hide();
        }

        private void HandlerGateFormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks again unless the Exit button has already been confirmed. Any answer other than
            // Yes cancels the close.
            var result =
                _wychodzi
                    ? DialogResult.Yes
                    : MessageBox.Show(
                            Napisy.Napis("Czy jesteś pewny ,że chcesz wyłaczyć kontrolę bramek ?"), "",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void HandlerLoginClick(object sender, EventArgs e)
        {
            // When already logged in, the button logs out.
            if (_czyZalogowany)
            {
                ZmienUstawienieKlawiszy(false);
                return;
            }

            // TopMost is cleared while the login dialog is shown and set again afterwards,
            // whatever the outcome, unless a debugger is attached.
            TopMost = false;
            LogowanieOperatora logowanie = LogowanieOperatora.Get();

            if (logowanie.Autoryzuj(EnumUprawnienia.ObslugaBramek))
            {
                if (!Debugger.IsAttached)
                {
                    TopMost = true;
                }

                // RunTicketGates is guarded by _isGateConfigured, so later logins do not start the
                // gates again.
                RunTicketGates();
                ZmienUstawienieKlawiszy(true);
            }

            if (!Debugger.IsAttached)
            {
                TopMost = true;
            }
        }

        private void RunTicketGates()
        {
            // The flag is set only after the worker has been started below.
            if (_isGateConfigured)
            {
                return;
            }

            // Gate objects must exist before the worker runs BeginListening on them.
            InitializeTicketGates();
            SetSynchronizationViewInfo(Napisy.Napis("Program jest w trakcie synchronizacji bramek biletowych. Może to potrwać kilka minut..."));
            _backgroundWorker.RunWorkerAsync(GateControllerOperation.BeginListening);
            _isGateConfigured = true;
        }

        private void SetSynchronizationViewInfo(String text)
        {
            Enabled = false;
            // The overlay is added to row 0 of layoutPanel only the first time, in the cell that
            // also holds the zone grid.
            if (!layoutPanel.Controls.Contains(_synchronizationControl))
            {
                layoutPanel.Controls.Add(_synchronizationControl, 0, 0);
            }

            _synchronizationControl.UserMessage = text;
            _synchronizationControl.Show();
        }

        private void HandlerGateFormResizeEnd(object sender, EventArgs e)
        {
            // While logged out, any resize snaps the window back to maximized.
            if (_czyZalogowany == false)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        private void HandlerDeleteTickets(object sender, EventArgs e)
        {
            string title = Napisy.Napis("Usuwanie biletów");
            string text =
                Napisy.Napis("Czy na pewno chcesz usunąć wszystkie nieważne bilety ?");
            if (MessageBox.Show(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                // Runs only after the user confirms.
                _gateDataProvider.DeleteInvalidTickets();
            }
        }

        private void HandlerSplitterPositionChanged(object sender, EventArgs e)
        {
            // Pins the splitter back to 68, the height of the operation buttons, whenever it
            // moves.
            spSplitContainer1.SplitterPosition = 68;
        }

        private void HandlerSaveControllerClick(object sender, EventArgs e)
        {
            // The configuration panel is added to row 0 of layoutPanel once and then reused.
            if (!layoutPanel.Controls.Contains(_changeConfigurationControl))
            {
                layoutPanel.Controls.Add(_changeConfigurationControl, 0, 0);
            }

            _changeConfigurationControl.ControllerSelection = _selectedGateController;
            _changeConfigurationControl.Show();
            // Stays disabled while the panel is open; HandlerGateControllerSelected enables it
            // again only when neither panel is visible.
            btnChangeConfiguration.Enabled = false;
        }

        private void RunOperation()
        {
            string title;
            string text = GetOperationMessage(GateControllerOperation.ChangeConfiguration);
            if (MessageBox.Show(
                    text, title = Napisy.Napis("Wykonanie operacji"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Shows the overlay only after the user confirms, then starts the worker.
            _synchronizationControl.UserMessage =
                Napisy.Napis("Trwa zapisywanie ustawień oraz resetowanie bramki...proszę czekać");
            _synchronizationControl.Show();
            _backgroundWorker.RunWorkerAsync(GateControllerOperation.ChangeConfiguration);
        }

        private void HandlerSetGatesMode(object sender, EventArgs e)
        {
            _synchronizationControl.UserMessage =
                Napisy.Napis("Trwa zmiana trybu otwierania bramek...proszę czekać");
            // Both mode buttons share this handler; the sender decides which mode is requested.
            var op = sender == btnSetServiceGateMode
                         ? GateControllerOperation.GateModeAsService
                         : GateControllerOperation.GateModeAsNormal;
            string title;
            string text = GetOperationMessage(op);
            if (MessageBox.Show(
                    text, title = Napisy.Napis("Wykonanie operacji"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            _synchronizationControl.Show();
            _backgroundWorker.RunWorkerAsync(op);
        }

        /// <summary>
        /// Runs on the worker thread. It finds the tile, stops the controller's listening, writes
        /// its configuration and reports the result on the tile.
        /// </summary>
        private void ChangeGateControllerConfiguration()
        {
            IGateControl gateControl = GetGateControlByTicketGateId(_selectedGateController.GateId);
            if (gateControl == null)
            {
                return;
            }

            gateControl.StartBlinking();
            _selectedGateController.CancelListening();
            TicketGateResponse response = _selectedGateController.ChangeConfiguration();
            GateConfigurationStatusType status = response.Result == TicketGateResponseType.Success ? GateConfigurationStatusType.NormalMode : GateConfigurationStatusType.InvalidConfiguration;
            gateControl.StopBlinking();
            gateControl.SetControllerConfigurationStatus(status);
            // Listening restarts only when allowed and the write succeeded; only then is the
            // selection cleared. Otherwise the controller stays without listening.
            if (AllowListening && (response.Result == TicketGateResponseType.Success))
            {
                status = _selectedGateController.BeginListening() ? GateConfigurationStatusType.NormalMode : GateConfigurationStatusType.InvalidConfiguration;
                _selectedGateController = null;
            }

            // The final status reflects the restart result when a restart took place, otherwise
            // the configuration result.
            gateControl.GateStatus = status;
        }

        private void ChangeGatesMode(bool isServiceMode)
        {
            foreach (BramkaObrazek gate in _gates)
            {
                // The return ends the whole loop. Gates after the first hidden tile, the first
                // tile without a gate, or the first failed mode change are left unchanged.
                if (!gate.Visible || gate.TicketGate == null)
                {
                    return;
                }

                TicketGateResponse response = gate.TicketGate.ChangeGateMode(isServiceMode);
                if (response.Result != TicketGateResponseType.Success)
                {
                    return;
                }

                GateConfigurationStatusType status = isServiceMode ? GateConfigurationStatusType.ServiceMode
                                                                       : GateConfigurationStatusType.NormalMode;
                gate.SetControllerConfigurationStatus(status);
            }
        }

        /// <summary>
        /// Linear search through the 15 tiles by gate id; returns null when no tile holds that
        /// gate.
        /// </summary>
        private IGateControl GetGateControlByTicketGateId(int gateId)
        {
            foreach (BramkaObrazek gate in _gates)
            {
                if (gate.TicketGate != null && gate.TicketGate.Id == gateId)
                {
                    return gate;
                }
            }

            return null;
        }

        /// <summary>
        /// Used by SetButtonsEnablity to re-invoke itself on the UI thread.
        /// </summary>
        private delegate void SetButtonEnable(bool isEnabled);

        private void HandlerTestTicket(object sender, EventArgs e)
        {
            // Opens a modal dialog that shares this form's data provider.
            FrmTicketNumber frm = new FrmTicketNumber(_gateDataProvider);
            frm.ShowDialog();
        }

        private void ZegarIlosciLudzi_Tick(object sender, EventArgs e)
        {
            // Runs every 10 seconds on the UI thread. When the report is null or has no tables,
            // the grid keeps its previous data.
            var tablicaIloscLudziWstrefach = SqlKomendy.PobierzRaportIloscLudziWStrefach(this.P);

            if(tablicaIloscLudziWstrefach != null && tablicaIloscLudziWstrefach.Tables.Count > 0)
                this.dgIloscLudziWstrefach.DataSource = tablicaIloscLudziWstrefach.Tables[0];
        }
    }
}
