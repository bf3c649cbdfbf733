/*
 * Abstract panel base whose derived controls report whether they are a grid, toggle editability
 * and reset to a default value.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace Kontrolki
{
    public abstract class AbstrakcyjnaKontrolkaSlownika : PanPanel
    {
        public abstract bool CzyToJestGrid();
        public abstract void SetCzyMoznaEdytowac(bool p_bCzyMoznaEdytowac);
        public abstract void UstawWartoscDomyslna();
    }
}
