/*
 * Holds a changeable pair of back and fore colors for the chart grid. The constructor sets both,
 * and each property reads or replaces its color with no checks.
 */
namespace Kontrolki.ChartGrid.Components
    {
    using System.Drawing;

    public class ChartGridAppearance
        {
        #region Fields

        private Color _backColor;
        private Color _foreColor;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Takes the back color first, then the fore color.
        /// </summary>
        public ChartGridAppearance(Color backColor, Color foreColor)
            {
            _foreColor = foreColor;
            _backColor = backColor;
            }

        #endregion

        #region Public Properties

        public Color BackColor
            {
            get { return _backColor; }
            set { _backColor = value; }
            }

        public Color ForeColor
            {
            get { return _foreColor; }
            set { _foreColor = value; }
            }

        #endregion
        }
    }
