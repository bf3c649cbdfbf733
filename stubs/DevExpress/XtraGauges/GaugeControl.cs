// Stand-in for DevExpress XtraGauges GaugeControl and the state indicator gauge (outside UI suite, not served here):
// a plain host; a state indicator keeps its states and the index of the one shown.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Gauges.State;

namespace DevExpress.XtraGauges.Win
{
    public class GaugeCollection : List<IGauge>
    {
    }

    /// <summary>The control that hosts the gauges.</summary>
    public class GaugeControl : Control
    {
        private readonly GaugeCollection m_wskazniki = new GaugeCollection();

        public GaugeCollection Gauges { get { return m_wskazniki; } }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.State
{
    public class OptionsToolTip
    {
        public string TooltipFormat { get; set; }
    }

    /// <summary>A gauge of state indicators.</summary>
    public class StateIndicatorGauge : IGauge, ISupportInitialize
    {
        private readonly List<StateIndicatorComponent> m_wskazniki = new List<StateIndicatorComponent>();
        private readonly OptionsToolTip m_podpowiedz = new OptionsToolTip();

        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public List<StateIndicatorComponent> Indicators { get { return m_wskazniki; } }
        public OptionsToolTip OptionsToolTip { get { return m_podpowiedz; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A lamp or arrow showing one of its states, chosen by StateIndex.</summary>
    public class StateIndicatorComponent : ISupportInitialize
    {
        private readonly List<IIndicatorState> m_stany = new List<IIndicatorState>();

        public string Name { get; set; }
        public PointF2D Center { get; set; }
        public int StateIndex { get; set; }
        public List<IIndicatorState> States { get { return m_stany; } }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
