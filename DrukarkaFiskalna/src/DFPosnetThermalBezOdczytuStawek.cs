/*
 * Overrides OdczytajStawkeZwolniona to ignore the printer's response and always set
 * OznaczenieStawkiZwolnionej to '#'.
 */
using System.Windows.Forms;
using DrukarkaFiskalna;

namespace DrukarkaFiskalna
{
    public class DFPosnetThermalBezOdczytuStawek : DFPosnetThermal
    {

        protected override void OdczytajStawkeZwolniona(string[] OdpowiedzDrukarki)
        {
            OznaczenieStawkiZwolnionej = '#';
        }

    }
}
