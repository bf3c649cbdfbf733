// Stand-in for DevExpress GridControl (outside UI suite, not served here): the embedded navigator and the tree of detail levels.
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : INavigatableControl
    {
        private ControlNavigator m_nawigator;

        /// <summary>The navigator whose actions move the main view's focused row.</summary>
        public ControlNavigator EmbeddedNavigator { get { return m_nawigator ?? (m_nawigator = new ControlNavigator(this)); } }

        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        void INavigatableControl.DoAction(NavigatorButtonType type)
        {
            ColumnView v = MainView as ColumnView;
            if (v == null || v.RowCount == 0) return;
            int iWiersz = v.FocusedRowHandle < 0 ? 0 : v.FocusedRowHandle;
            switch (type)
            {
                case NavigatorButtonType.First: iWiersz = 0; break;
                case NavigatorButtonType.Prev: iWiersz--; break;
                case NavigatorButtonType.Next: iWiersz++; break;
                case NavigatorButtonType.Last: iWiersz = v.RowCount - 1; break;
                default: return;
            }
            if (v.IsValidRowHandle(iWiersz)) v.FocusedRowHandle = iWiersz;
        }
    }
}
