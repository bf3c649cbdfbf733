/*
 * An XtraReports control that prints its text as a row of boxed cells, like a form field,
 * optionally followed by a label. When PutStateToBrick fills the panel brick, GetConvertedText
 * first pads the text to MinCellCount with EmptyCellString, or returns spaces when the text equals
 * TextNullCondition. Each character then becomes a TextBrick that GetCellTextBrick places by how
 * many bricks the panel already holds. EditValue and CompareValue keep IsSelected in step, and a
 * selected control prints "X" in every cell in a larger bold font, like a ticked box.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

#endregion

namespace Kontrolki
{
    [DefaultBindingPropertyAttribute("Text")] 
    [ToolboxItem(true)]
    public class TextBoxCellReport : DevExpress.XtraReports.UI.XRControl
    {
        private int _cellWidth = 50;
        private int _cellHeight = 50;
        private int _labelSpace = 10;
        private bool _useUpperCase = false;
        private bool _isSelected;
        private bool _splitCharacters = false;
        private bool _rightToLeft = false;
        /// <summary>
        /// Horizontal gap between cells; 0 makes the cells touch.
        /// </summary>
        private int _cellSpace;
        /// <summary>
        /// Empty by default, so empty Text matches it; with MinCellCount 3 that prints three blank
        /// cells.
        /// </summary>
        private string _textNullCondition = string.Empty;
        private int _minCellCount = 0;
        private int _compareValue = 0;
        private int _editValue = 0;
        private string _labelText;
        private string _emptyCellString = " ";

        public TextBoxCellReport()
        {
            this.Text = "textBoxCell";
            this.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // Overrides the false field initializer, so a new control prints one cell per
            // character.
            _splitCharacters = true;
        }

        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            // PutStateToBrick casts the brick to PanelBrick, so this must keep returning a panel.
            return new PanelBrick(this);
        }

        public bool RightToLeft
        {
            get { return _rightToLeft; }
            set { _rightToLeft = value; }
        }

        public string EmptyCellString
        {
            get { return _emptyCellString; }
            set { _emptyCellString = value; }
        }

        public int CompareValue
        {
            get { return _compareValue; }
            set 
            { 
                _compareValue = value;
                // IsSelected is recomputed whenever either value is set. Both start at 0, but
                // IsSelected stays false until one of these setters runs.
                this.IsSelected = _compareValue == _editValue;
            }
        }

        [Bindable(true)]
        public int EditValue
        {
            get { return _editValue; }
            set 
            { 
                _editValue = value;
                this.IsSelected = _editValue == _compareValue;
            }
        }

        public bool SplitCharacters
        {
            get { return _splitCharacters; }
            set { _splitCharacters = value; }
        }

        public string TextNullCondition
        {
            get { return _textNullCondition; }
            set { _textNullCondition = value; }
        }

        public int CellWidth
        {
            get { return _cellWidth; }
            set { _cellWidth = value; }
        }

        public int CellHeight
        {
            get { return _cellHeight; }
            set { _cellHeight = value; }
        }

        public int MinCellCount
        {
            get { return _minCellCount; }
            set { _minCellCount = value; }
        }

        private string GetConvertedText()
        {
            // A text equal to TextNullCondition becomes MinCellCount plain spaces, ignoring
            // EmptyCellString and RightToLeft; with MinCellCount 0 it becomes empty, so no cells
            // are drawn.
            if ((_textNullCondition == this.Text))
            {
                System.Text.StringBuilder cellBuildedNulls = new System.Text.StringBuilder();
                for (int nullIndex = 0; (nullIndex < _minCellCount); nullIndex++)
                {
                    cellBuildedNulls.Append(" ");
                }
                return cellBuildedNulls.ToString();
            }
            // There is no padding when MinCellCount is 0 or the text already fills it; a longer
            // text is printed in full, never cut.
            if (((_minCellCount == 0)
                        || (_minCellCount <= this.Text.Length)))
            {
                return this.Text;
            }
            System.Text.StringBuilder cellBuildEmpty = new System.Text.StringBuilder(this.Text, _minCellCount);
            // Adds MinCellCount minus Text.Length copies of the pad, for example "AB" with
            // MinCellCount 4 and pad "_" gives "AB__", or "__AB" with RightToLeft. A pad longer
            // than one character adds that many characters per copy, and so that many cells.
            for (int emptyIndex = this.Text.Length; (emptyIndex < _minCellCount); emptyIndex++)
            {
                if ((!(this.RightToLeft)))
                {
                    cellBuildEmpty.Append(this.EmptyCellString);
                }
                else
                {
                    cellBuildEmpty.Insert(0, this.EmptyCellString);
                }
            }
            return cellBuildEmpty.ToString();
        }

        protected override void PutStateToBrick(VisualBrick brick, PrintingSystem ps)
        {
            base.PutStateToBrick(brick, ps);
            PanelBrick panel = ((PanelBrick)(brick));
            // The panel itself has no border; each cell brick gets the control's BorderWidth
            // instead.
            panel.Style.BorderWidth = 0;
            string cellDataSource = this.GetConvertedText();
            // Without SplitCharacters the loop stops after the first pass, so a single brick holds
            // the whole text.
            for (int cell = 0; (cell < cellDataSource.Length); cell++)
            {
                // create Cells
                if (((cell != 0)
                    && (!(this.SplitCharacters))))
                {
                    break;
                }
                TextBrick cellBrick = GetCellTextBrick(panel, cell);
                if (this.IsSelected)
                {
                    cellBrick.Style = GetSelectedBrickStyle(cellBrick.Style);
                    // A selected control shows "X" in every cell instead of its characters.
                    cellBrick.Text = "X";
                }
                panel.Bricks.Add(cellBrick);
            }
            // The label is added once, after all cell bricks.
            if (!(string.IsNullOrEmpty(this.LabelText)))
            {
                // Create Label
                TextBrick labelBrick = GetLabelBrick(panel);
                panel.Bricks.Add(labelBrick);
            }
        }

        [DefaultValue(0)]
        public int CellSpace
        {
            get { return _cellSpace; }
            set { _cellSpace = value; }
        }

        [DefaultValue(10)]
        public int LabelSpace
        {
            get { return _labelSpace; }
            set { _labelSpace = value; }
        }

        public string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; }
        }

        [Bindable(true)]
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        private TextBrick GetCellTextBrick(VisualBrick visualBrick, int cellIndex)
        {
            string text = GetConvertedText();
            // cellIndex is a position in the converted text, which is recomputed here on every
            // call.
            string cellText = (this.SplitCharacters ? text[cellIndex].ToString() : text);
            // ToUpper follows the current culture.
            cellText = (this.UseUpperCase ? cellText.ToUpper() : cellText);
            TextBrick textBrick = new TextBrick(this);
            textBrick.Style = new BrickStyle(visualBrick.Style);
            textBrick.Style.BorderWidth = BorderWidth;
            textBrick.Size = new SizeF(this.CellWidth, this.CellHeight);
            textBrick.Text = cellText;
            // Count includes the cell bricks already added, so each new cell is
            // placed after everything before it.
            int count = visualBrick.Bricks.Count;
            // For example, with CellWidth 50 and CellSpace 5, the third cell (count 2) starts at X
            // = 110.
            float cellLocationX = ((this.CellWidth * count) + (this.CellSpace * count));
            textBrick.Location = new PointF(cellLocationX, 5);
            return textBrick;
        }

        private BrickStyle GetSelectedBrickStyle(BrickStyle currentBrickStyle)
        {
            BrickStyle selectedBrickStyle = new BrickStyle(currentBrickStyle);
            // Keeps the font family, adds 4 to the size and makes it bold.
            selectedBrickStyle.Font = new Font(currentBrickStyle.Font.FontFamily, (currentBrickStyle.Font.Size + 4f), FontStyle.Bold);
            return selectedBrickStyle;
        }

        private TextBrick GetLabelBrick(VisualBrick visualBrick)
        {
            TextBrick labelBrick = new TextBrick();
            labelBrick.Style = new BrickStyle(visualBrick.Style);
            labelBrick.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            labelBrick.Size = new SizeF(visualBrick.Size.Width, (visualBrick.Size.Height - 10));
            // The label is offset by the panel's height per brick, not by CellWidth plus
            // CellSpace; three cells in a 50-high panel with LabelSpace 10 put it at X = 160.
            float labelLocationX = ((visualBrick.Bricks.Count * visualBrick.Size.Height) + this.LabelSpace);
            labelBrick.Location = new PointF(labelLocationX, 5); 
            labelBrick.Text = this.LabelText;
            return labelBrick;
        }

        [DefaultValue(false)]
        public bool UseUpperCase
        {
            get { return _useUpperCase; }
            set { _useUpperCase = value; }
        }
    }
}
