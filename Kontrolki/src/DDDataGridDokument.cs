using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Siatka danych dokumentu (lista pozycji); zachowuje się jak DgDataGrid.
    /// </summary>
    [ToolboxBitmap(typeof(DataGrid))]
    public class DDDataGridDokument : DgDataGrid
    {
    }
}
