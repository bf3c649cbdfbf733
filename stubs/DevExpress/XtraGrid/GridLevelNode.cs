// Stand-in for DevExpress grid levels (outside UI suite, not served here): which view shows a relation's detail rows (stored; detail rows are not drawn).
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(); }

        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; } = string.Empty;
        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (GridLevelNode n in nodes) Add(n); }
    }

    /// <summary>The root of a grid's levels.</summary>
    public class GridLevelTree : GridLevelNode
    {
    }
}
