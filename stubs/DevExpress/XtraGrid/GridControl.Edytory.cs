// Stand-in for DevExpress GridControl (outside UI suite, not served here): the editor settings the grid holds for its columns.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}
