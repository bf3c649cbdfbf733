using System;

namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// Kliknięcie strzałki paska przewijania na jego końcu: na początku (IsBeginning) albo na
    /// końcu, przy danym Maximum paska.
    /// </summary>
    public class ChartGridScrollBarChanged : EventArgs
    {
        public ChartGridScrollBarChanged(bool isBeginning, int maximum)
        {
            IsBeginning = isBeginning;
            Maximum = maximum;
        }

        public bool IsBeginning { get; private set; }

        public int Maximum { get; private set; }
    }
}
