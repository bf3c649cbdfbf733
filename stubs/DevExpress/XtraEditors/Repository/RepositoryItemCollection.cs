// Stand-in for DevExpress RepositoryItemCollection (outside UI suite, not served here): the editor settings a grid or pivot holds.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}
