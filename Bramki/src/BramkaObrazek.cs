/*
 * A DevExpress WinForms user control that draws one ticket gate as two lamp gauges and a status
 * arrow between them. The input lamp is docked at the top and the output lamp at the bottom. All
 * display state lives only in the StateIndex of three indicator components: the public methods and
 * handlers write those indexes, and GateStatus reads the arrow's index back as the enum. A lamp
 * click, when selection is allowed, marks that lamp and raises GateControllerSelected. Hovering
 * shows a hint with the gate's address and name, and the context menu asks the gate to switch
 * mode, redrawing only on an Ok response. Blinking runs on a BackgroundWorker that toggles the
 * lamps through Invoke until a shared flag stops it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win.Gauges.State;
using Narzedzia;
using Bramki.TicketGates;
using Bramki.TicketGates.Providers;

namespace Bramki
{
    public class BramkaObrazek : DevExpress.XtraEditors.XtraUserControl, IGateControl
    {
        #region Pola

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGauges.Win.GaugeControl outputController;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge outputStateIndicator;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent1;
        private DevExpress.XtraGauges.Win.GaugeControl inputController;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge inputStateIndicator;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent2;
        private DevExpress.XtraGauges.Win.GaugeControl arrowDirection;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge arrowStateIndicator;
        private DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent stateIndicatorComponent3;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.Windows.Forms.ContextMenuStrip gateContextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuSetServiceMode;
        private System.Windows.Forms.ToolStripMenuItem menuSetNormalMode;

        /// <summary>
        /// Null until TicketGate is set; the mouse-move and mode-change handlers return at once
        /// while it is null.
        /// </summary>
        private Bramki.TicketGates.Providers.ITicketGate _ticketGate;
        /// <summary>
        /// Written on the UI thread and read by the blink worker loop and its invoked delegate;
        /// true ends the loop.
        /// </summary>
        private bool _suspendThread;
        /// <summary>
        /// Set only by an accepted lamp click, so until the first click it is false and
        /// SetControllerConfigurationStatus falls back to the output lamp.
        /// </summary>
        private bool _isInputController;
        /// <summary>
        /// False by default, so lamp clicks are ignored until a caller enables selection.
        /// </summary>
        private bool _allowSelection;

        /// <summary>
        /// One worker serves the control's whole life; the IsBusy check in StartBlinking keeps it
        /// to a single run at a time.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker();

        #endregion

        public event EventHandler<GateControllerSelectionEventArgs> GateControllerSelected;

        #region Metody

        /// <summary>
        /// The container holds the tooltip controller and context menu, which InitializeComponent
        /// constructs with this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of each States array fixes the meaning of every StateIndex used below, so
        /// reordering states changes what each index shows. The lamps get Red, Yellow, Green, None;
        /// the arrow gets four traffic-light shapes, then six arrows. All three start at index 1.
        /// Both lamps share the click and mouse-move handlers, while the arrow has none.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState1 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState2 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState3 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState4 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState5 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState6 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState7 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState8 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState9 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState10 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState11 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState12 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState13 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState14 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState15 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState16 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState17 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            DevExpress.XtraGauges.Core.Model.IndicatorState indicatorState18 = new DevExpress.XtraGauges.Core.Model.IndicatorState();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.outputController = new DevExpress.XtraGauges.Win.GaugeControl();
            this.outputStateIndicator = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent1 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.inputController = new DevExpress.XtraGauges.Win.GaugeControl();
            this.inputStateIndicator = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent2 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.arrowDirection = new DevExpress.XtraGauges.Win.GaugeControl();
            this.arrowStateIndicator = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorGauge();
            this.stateIndicatorComponent3 = new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent();
            this.gateContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSetServiceMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetNormalMode = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.outputStateIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputStateIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowStateIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent3)).BeginInit();
            this.gateContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipController
            // 
            this.toolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // outputController
            // 
            this.outputController.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outputController.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.outputStateIndicator});
            this.outputController.Location = new System.Drawing.Point(0, 150);
            this.outputController.Name = "outputController";
            this.outputController.Size = new System.Drawing.Size(60, 80);
            this.outputController.TabIndex = 0;
            this.outputController.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandlerOnMouseMove);
            this.outputController.Click += new System.EventHandler(this.HandlerControllerClick);
            // 
            // outputStateIndicator
            // 
            this.outputStateIndicator.Bounds = new System.Drawing.Rectangle(6, 6, 48, 68);
            this.outputStateIndicator.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent1});
            this.outputStateIndicator.Name = "stateIndicatorGauge1";
            // 
            // stateIndicatorComponent1
            // 
            this.stateIndicatorComponent1.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent1.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent1.StateIndex = 1;
            indicatorState1.Name = "Red";
            indicatorState1.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState2.Name = "Yellow";
            indicatorState2.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState3.Name = "Green";
            indicatorState3.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState4.Name = "None";
            indicatorState4.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent1.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState1,
            indicatorState2,
            indicatorState3,
            indicatorState4});
            // 
            // inputController
            // 
            this.inputController.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputController.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.inputStateIndicator});
            this.inputController.Location = new System.Drawing.Point(0, 0);
            this.inputController.Name = "inputController";
            this.inputController.Size = new System.Drawing.Size(60, 80);
            this.inputController.TabIndex = 1;
            this.inputController.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandlerOnMouseMove);
            this.inputController.Click += new System.EventHandler(this.HandlerControllerClick);
            // 
            // inputStateIndicator
            // 
            this.inputStateIndicator.Bounds = new System.Drawing.Rectangle(6, 6, 48, 68);
            this.inputStateIndicator.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent2});
            this.inputStateIndicator.Name = "stateIndicatorGauge2";
            this.inputStateIndicator.OptionsToolTip.TooltipFormat = "";
            // 
            // stateIndicatorComponent2
            // 
            this.stateIndicatorComponent2.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent2.Name = "stateIndicatorComponent1";
            this.stateIndicatorComponent2.StateIndex = 1;
            indicatorState5.Name = "Red";
            indicatorState5.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight1;
            indicatorState6.Name = "Yellow";
            indicatorState6.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight2;
            indicatorState7.Name = "Green";
            indicatorState7.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight3;
            indicatorState8.Name = "None";
            indicatorState8.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.ElectricLight4;
            this.stateIndicatorComponent2.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState5,
            indicatorState6,
            indicatorState7,
            indicatorState8});
            // 
            // arrowDirection
            // 
            this.arrowDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.arrowDirection.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.arrowStateIndicator});
            this.arrowDirection.Location = new System.Drawing.Point(0, 89);
            this.arrowDirection.Name = "arrowDirection";
            this.arrowDirection.Size = new System.Drawing.Size(60, 49);
            this.arrowDirection.TabIndex = 2;
            // 
            // arrowStateIndicator
            // 
            this.arrowStateIndicator.Bounds = new System.Drawing.Rectangle(6, 6, 48, 37);
            this.arrowStateIndicator.Indicators.AddRange(new DevExpress.XtraGauges.Win.Gauges.State.StateIndicatorComponent[] {
            this.stateIndicatorComponent3});
            this.arrowStateIndicator.Name = "stateIndicatorGauge3";
            // 
            // stateIndicatorComponent3
            // 
            this.stateIndicatorComponent3.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(124F, 124F);
            this.stateIndicatorComponent3.Name = "stateIndicatorComponent2";
            this.stateIndicatorComponent3.StateIndex = 1;
            indicatorState9.Name = "State1";
            indicatorState9.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.TrafficLight1;
            indicatorState10.Name = "State2";
            indicatorState10.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.TrafficLight2;
            indicatorState11.Name = "State3";
            indicatorState11.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.TrafficLight3;
            indicatorState12.Name = "State4";
            indicatorState12.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.TrafficLight4;
            indicatorState13.Name = "State5";
            indicatorState13.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.Arrow1;
            indicatorState14.Name = "State6";
            indicatorState14.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.Arrow2;
            indicatorState15.Name = "State7";
            indicatorState15.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.Arrow3;
            indicatorState16.Name = "State8";
            indicatorState16.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.Arrow4;
            indicatorState17.Name = "State9";
            indicatorState17.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.Arrow5;
            indicatorState18.Name = "State10";
            indicatorState18.ShapeType = DevExpress.XtraGauges.Core.Model.StateIndicatorShapeType.Arrow6;
            this.stateIndicatorComponent3.States.AddRange(new DevExpress.XtraGauges.Core.Model.IIndicatorState[] {
            indicatorState9,
            indicatorState10,
            indicatorState11,
            indicatorState12,
            indicatorState13,
            indicatorState14,
            indicatorState15,
            indicatorState16,
            indicatorState17,
            indicatorState18});
            // 
            // gateContextMenu
            // 
            this.gateContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetServiceMode,
            this.menuSetNormalMode});
            this.gateContextMenu.Name = "gateContextMenu";
            this.gateContextMenu.Size = new System.Drawing.Size(188, 48);
            this.gateContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandlerContextMenuOpening);
            // 
            // menuSetServiceMode
            // 
            this.menuSetServiceMode.Name = "menuSetServiceMode";
            this.menuSetServiceMode.Size = new System.Drawing.Size(187, 22);
            this.menuSetServiceMode.Text = "Ustaw tryb serwisowy";
            this.menuSetServiceMode.Click += new System.EventHandler(this.HandlerChangeGateMode);
            // 
            // menuSetNormalMode
            // 
            this.menuSetNormalMode.Name = "menuSetNormalMode";
            this.menuSetNormalMode.Size = new System.Drawing.Size(187, 22);
            this.menuSetNormalMode.Text = "Ustaw tryb normalny";
            this.menuSetNormalMode.Click += new System.EventHandler(this.HandlerChangeGateMode);
            // 
            // BramkaObrazek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ContextMenuStrip = this.gateContextMenu;
            this.Controls.Add(this.inputController);
            this.Controls.Add(this.arrowDirection);
            this.Controls.Add(this.outputController);
            this.Name = "BramkaObrazek";
            this.Size = new System.Drawing.Size(60, 230);
            ((System.ComponentModel.ISupportInitialize)(this.outputStateIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputStateIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowStateIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicatorComponent3)).EndInit();
            this.gateContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public BramkaObrazek()
        {
            InitializeComponent();
            // Only wires the worker; nothing blinks until StartBlinking is called.
            _backgroundWorker.DoWork += HandlerBackgroundWorkerDoWork;
        }

        /// <summary>
        /// Alternates both lamps between state 3 and state 2 every 600 ms, so one full blink cycle
        /// takes 1.2 s; a lamp in any other state jumps to 3 on the first pass. The loop ends only
        /// once StopBlinking sets the flag.
        /// </summary>
        private void HandlerBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            while (!_suspendThread)
            {
                // Gauges may be changed only on the UI thread, so each toggle is marshalled there,
                // and the worker waits until it has run.
                Invoke((MethodInvoker)delegate
                {
                    // Checked again on the UI thread so that a StopBlinking which ran while this
                    // call was queued is not overwritten by one more toggle.
                    if (_suspendThread)
                        return;

                    // Lamp state indexes follow the order added in InitializeComponent: 0 Red, 1
                    // Yellow, 2 Green, 3 None.
                    stateIndicatorComponent1.StateIndex = stateIndicatorComponent1.StateIndex == 3 ? 2 : 3;
                    stateIndicatorComponent2.StateIndex = stateIndicatorComponent2.StateIndex == 3 ? 2 : 3;
                });

                // Sleeping on the worker thread keeps the UI responsive between toggles.
                System.Threading.Thread.Sleep(600);
            }
        }

        /// <summary>
        /// Clearing the flag before the IsBusy check lets a loop that has not yet seen a pending
        /// stop keep running, instead of a second worker being started.
        /// </summary>
        public void StartBlinking()
        {
            _suspendThread = false;

            if (!_backgroundWorker.IsBusy)
                _backgroundWorker.RunWorkerAsync();
        }

        public bool AllowSelection
        {
            get { return _allowSelection; }
            set { _allowSelection = value; }
        }

        /// <summary>
        /// Sets both lamps to state 2 right away; the worker makes no further toggle once the flag
        /// is set.
        /// </summary>
        public void StopBlinking()
        {
            _suspendThread = true;
            stateIndicatorComponent1.StateIndex = 2;
            stateIndicatorComponent2.StateIndex = 2;
        }

        public Bramki.TicketGates.Providers.ITicketGate TicketGate
        {
            get { return _ticketGate; }
            set
            {
                _ticketGate = value;

                // The exit lamp is shown only for gates with both controllers; a null gate leaves
                // visibility as it was.
                if (_ticketGate != null)
                    outputController.Visible = _ticketGate.HasBothControllers;
            }
        }

        /// <summary>
        /// Both lamps go back to index 2 (Green), which undoes a click mark or a blink.
        /// </summary>
        public void RemoveSelection()
        {
            stateIndicatorComponent1.StateIndex = 2;
            stateIndicatorComponent2.StateIndex = 2;

            // Restores the arrow from GateStatus, which itself reads the arrow's state index, so
            // the arrow keeps whatever it showed.
            stateIndicatorComponent3.StateIndex = (int)GateStatus;
        }

        public GateConfigurationStatusType GateStatus
        {
            // The gate status is kept only as the arrow's state index, so enum values map one to
            // one onto the ten arrow states.
            get { return (GateConfigurationStatusType)stateIndicatorComponent3.StateIndex; }
            set
            {
                stateIndicatorComponent3.StateIndex = (int)value;

                // Only an invalid configuration also resets both lamps to state 2.
                if (value != GateConfigurationStatusType.InvalidConfiguration)
                    return;

                stateIndicatorComponent1.StateIndex = 2;
                stateIndicatorComponent2.StateIndex = 2;
            }
        }

        public void MarkControllerAsOpen(bool isInputController)
        {
            // Open uses index 3 (None), closed uses 1 (Yellow) and cleared uses 2 (Green);
            // MarkController also resets the other lamp.
            MarkController(isInputController, 3);
        }

        public void MarkControllerAsClosed(bool isInputController)
        {
            MarkController(isInputController, 1);
        }

        public void ClearMarkupController(bool isInputController)
        {
            MarkController(isInputController, 2);
        }

        /// <summary>
        /// For service or normal mode both lamps are set together (3 for service, 2 for normal) and
        /// the arrow goes to state 2 or 0. Any other status touches only the last clicked
        /// controller's lamp: 3 when the status value is 0, otherwise 1.
        /// </summary>
        public void SetControllerConfigurationStatus(GateConfigurationStatusType status)
        {
            // Picks the lamp from the last accepted click rather than from a parameter.
            StateIndicatorComponent si = _isInputController ? stateIndicatorComponent2 : stateIndicatorComponent1;
            // Stays 0 only when the status is neither service nor normal mode, which selects the
            // per-controller branch below.
            int red = 0;

            if (status == GateConfigurationStatusType.ServiceMode || status == GateConfigurationStatusType.NormalMode)
            {
                // In the arrow's state list, index 2 is TrafficLight3 and index 0 is
                // TrafficLight1. GateStatus afterwards returns the enum value whose number is 2 or
                // 0.
                stateIndicatorComponent3.StateIndex = status == GateConfigurationStatusType.ServiceMode ? 2 : 0;
                red = status == GateConfigurationStatusType.ServiceMode ? 3 : 2;

                
                stateIndicatorComponent1.StateIndex = red;
                stateIndicatorComponent2.StateIndex = red;
            }

            // For example, Ok after a click on the input lamp puts that lamp at 3 and leaves the
            // output lamp unchanged.
            if (red == 0)
                si.StateIndex = status == GateConfigurationStatusType.Ok ? 3 : 1;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Clicks on the arrow never reach here, because only the two lamp gauges subscribe.
        /// </summary>
        private void HandlerControllerClick(object sender, EventArgs e)
        {
            if (!AllowSelection)
                return;

            // Remembered so SetControllerConfigurationStatus knows which lamp to mark.
            _isInputController = sender == inputController;

            // The clicked lamp goes to state 3 and the other to state 2.
            stateIndicatorComponent2.StateIndex = _isInputController ? 3 : 2;
            stateIndicatorComponent1.StateIndex = _isInputController ? 2 : 3;

            // Zg³oszenie tego, ¿e kontroler zosta³ wybrany
            if (GateControllerSelected != null)
                GateControllerSelected(this, new GateControllerSelectionEventArgs(_isInputController, this, TicketGate));
        }

        private void HandlerOnMouseMove(object sender, MouseEventArgs e)
        {
            if (TicketGate == null)
                return;

            // Each lamp shows the address of its own controller, so the top and bottom hints can
            // differ.
            bool isInputController = sender == inputController;

            // The format string passes through Napisy.Napis before the address and name fill {0}
            // and {1}.
            string tooltip = Napisy.Napis("Adres IP: {0}, Nazwa bramki: {1}");
            tooltip = string.Format(tooltip, TicketGate.GetIpAddress(isInputController), TicketGate.Name);

            // Called on every mouse move, so the hint follows the pointer across both lamps.
            toolTipController.ShowHint(tooltip, (Control) sender, toolTipController.ToolTipLocation);
        }

        private void HandlerChangeGateMode(object sender, EventArgs e)
        {
            if (TicketGate == null)
                return;

            bool selectedServiceMode = sender == menuSetServiceMode;

            // The call returns its response directly, so the menu click waits on the UI thread
            // until the gate answers.
            TicketGateResponse response = TicketGate.ChangeGateMode(selectedServiceMode);

            // The lamps and arrow change only after the gate reports success; on failure the
            // display is left as it was.
            if (response.Result != TicketGates.Enums.TicketGateResponseType.Ok)
                return;

            GateConfigurationStatusType gateMode = selectedServiceMode ? GateConfigurationStatusType.ServiceMode : GateConfigurationStatusType.NormalMode;
            SetControllerConfigurationStatus(gateMode);
        }

        /// <summary>
        /// Runs each time the menu opens, so the enabled state always matches the arrow's current
        /// index.
        /// </summary>
        private void HandlerContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both mode items are disabled while the configuration is invalid.
            bool opcjeWlaczone = GateStatus != GateConfigurationStatusType.InvalidConfiguration;

            menuSetNormalMode.Enabled = opcjeWlaczone;
            menuSetServiceMode.Enabled = opcjeWlaczone;
        }

        #endregion

        /// <summary>
        /// Sets the chosen lamp to the given state and always resets the other lamp to state 2, so
        /// at most one lamp is marked.
        /// </summary>
        private void MarkController(bool isInput, int status)
        {
            // Input maps to stateIndicatorComponent2, the top lamp, and output maps to
            // stateIndicatorComponent1, the bottom lamp.
            StateIndicatorComponent si = isInput ? stateIndicatorComponent2 : stateIndicatorComponent1;
            StateIndicatorComponent otherSi = si == stateIndicatorComponent1 ? stateIndicatorComponent2 : stateIndicatorComponent1;

            // For example, MarkControllerAsClosed(true) leaves the input lamp at 1 (Yellow) and
            // the output lamp at 2 (Green).
            si.StateIndex = status;
            otherSi.StateIndex = 2;
        }
    }
}
