// Stand-in for DevExpress CardView (outside UI suite, not served here): only the members Back end calls.
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardViewAppearances
    {
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject Card { get; } = new AppearanceObject();
    }

    /// <summary>Behaviour of a card view; the options it shares with other views go to the view's own.</summary>
    public class CardOptionsBehavior
    {
        private readonly ColumnViewOptionsBehavior m_wspolne;

        internal CardOptionsBehavior(ColumnViewOptionsBehavior p_wspolne) { m_wspolne = p_wspolne; }

        public bool Editable { get { return m_wspolne.Editable; } set { m_wspolne.Editable = value; } }
        public bool ReadOnly { get { return m_wspolne.ReadOnly; } set { m_wspolne.ReadOnly = value; } }
        public DefaultBoolean AllowAddRows { get { return m_wspolne.AllowAddRows; } set { m_wspolne.AllowAddRows = value; } }
        public DefaultBoolean AllowDeleteRows { get { return m_wspolne.AllowDeleteRows; } set { m_wspolne.AllowDeleteRows = value; } }
        public bool AutoPopulateColumns { get { return m_wspolne.AutoPopulateColumns; } set { m_wspolne.AutoPopulateColumns = value; } }
        public bool AllowExpandCollapse { get; set; } = true;
        public bool FieldAutoHeight { get; set; }
        public bool Sizeable { get; set; } = true;
    }

    public class CardOptionsView
    {
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowHorzScrollBar { get; set; } = true;
        public bool ShowQuickCustomizeButton { get; set; } = true;
        public bool ShowLines { get; set; } = true;
    }

    /// <summary>
    /// A card view (plain stand-in): the grid shows its rows as a grid view does; card sizes and counts are stored values.
    /// </summary>
    public class CardView : GridView
    {
        public CardView() : this(null) { }

        /// <summary>
        /// In this stub CardView derives from GridView, so its rows show as grid rows, whereas in
        /// DevExpress CardView derives from ColumnView and draws each row as a card.
        /// </summary>
        public CardView(GridControl ownerGrid) : base(ownerGrid)
        {
            OptionsBehavior = new CardOptionsBehavior(base.OptionsBehavior);
        }

        protected override string ViewName { get { return "CardView"; } }

        public new CardViewAppearances Appearance { get; } = new CardViewAppearances();
        public new CardOptionsBehavior OptionsBehavior { get; private set; }
        public new CardOptionsView OptionsView { get; } = new CardOptionsView();
        public int CardWidth { get; set; } = 200;
        public int DetailHeight { get; set; } = 350;
        public int FocusedCardTopFieldIndex { get; set; }
        public int MaximumCardColumns { get; set; } = -1;
        public int MaximumCardRows { get; set; } = -1;
        public int PrintMaximumCardColumns { get; set; } = -1;
        public string PaintStyleName { get; set; } = string.Empty;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public int ViewCaptionHeight { get; set; } = -1;
    }
}
