// Stand-in for DevExpress XtraPivotGrid (pivot grid host; outside UI suite, not served here): layout, print options, editing events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraPivotGrid
{
    [Flags]
    public enum PivotGridAllowedAreas { None = 0, RowArea = 1, ColumnArea = 2, FilterArea = 4, DataArea = 8, All = RowArea | ColumnArea | FilterArea | DataArea }

    /// <summary>A data row under a pivot cell: its fields read and written by name.</summary>
    public class PivotDrillDownDataRow
    {
        private readonly object m_wiersz;

        public PivotDrillDownDataRow(object p_wiersz) { m_wiersz = p_wiersz; }

        public object this[string fieldName]
        {
            get { return PivotDrillDownDataSource.Wartosc(m_wiersz, fieldName); }
            set
            {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(m_wiersz).Find(fieldName, true);
                if (pd != null) pd.SetValue(m_wiersz, value ?? DBNull.Value);
            }
        }
    }

    public partial class PivotDrillDownDataSource
    {
        public void SetValue(int rowIndex, string fieldName, object value) { this[rowIndex][fieldName] = value; }
    }

    public partial class PivotGridField
    {
        public PivotGridAllowedAreas AllowedAreas { get; set; } = PivotGridAllowedAreas.All;
        public RepositoryItem FieldEdit { get; set; }
        /// <summary>Position of the field among all fields.</summary>
        public int Index { get; set; }
    }

    public partial class PivotGridFieldOptions
    {
        public bool ShowCustomTotals { get; set; } = true;
        public bool ShowGrandTotal { get; set; } = true;
        public bool ShowTotals { get; set; } = true;
    }

    public partial class PivotGridOptionsView
    {
        public bool ShowGrandTotalHeaderIfNoColumnFields { get; set; } = true;
    }

    public partial class PivotGridFieldCollection
    {
        public PivotGridField GetFieldByName(string name) { return Find(f => f.Name == name); }
    }

    public class PivotGridOptionsPrint
    {
        public bool PrintUnusedFilterFields { get; set; } = true;
        public bool UsePrintAppearance { get; set; }
    }

    public class PivotGridAppearancesPrint
    {
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject Cell { get; } = new AppearanceObject();
    }

    public class PivotFieldEventArgs : EventArgs
    {
        public PivotFieldEventArgs(PivotGridField field) { Field = field; }
        public PivotGridField Field { get; private set; }
    }

    public delegate void PivotFieldEventHandler(object sender, PivotFieldEventArgs e);

    /// <summary>The value of a cell changed in its editor.</summary>
    public class EditValueChangedEventArgs : PivotCellEventArgs
    {
        public EditValueChangedEventArgs(int columnIndex, int rowIndex, object value, BaseEdit editor)
            : base(columnIndex, rowIndex, System.Drawing.Rectangle.Empty, value) { Editor = editor; }
        public BaseEdit Editor { get; private set; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    /// <summary>A cell editor is about to open: the editor settings may be changed or replaced.</summary>
    public class PivotCustomCellEditEventArgs : PivotCellEventArgs
    {
        public PivotCustomCellEditEventArgs(int columnIndex, int rowIndex, object value, RepositoryItem repositoryItem)
            : base(columnIndex, rowIndex, System.Drawing.Rectangle.Empty, value) { RepositoryItem = repositoryItem; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public partial class PivotGridControl
    {
        public PivotGridOptionsPrint OptionsPrint { get; } = new PivotGridOptionsPrint();
        public PivotGridAppearancesPrint AppearancePrint { get; } = new PivotGridAppearancesPrint();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>
        /// This stub never raises FieldAreaChanged, even when a field's Area is set,
        /// SetAreaPosition is called or a layout is restored. DevExpress raises it when a field
        /// moves to another area.
        /// </summary>
        public event PivotFieldEventHandler FieldAreaChanged;
        public event EditValueChangedEventHandler EditValueChanged;
        public event EventHandler<PivotCustomCellEditEventArgs> CustomCellEditForEditing;

        protected virtual void OnFieldAreaChanged(PivotFieldEventArgs e) { if (FieldAreaChanged != null) FieldAreaChanged(this, e); }
        protected virtual void OnEditValueChanged(EditValueChangedEventArgs e) { if (EditValueChanged != null) EditValueChanged(this, e); }
        protected virtual void OnCustomCellEditForEditing(PivotCustomCellEditEventArgs e) { if (CustomCellEditForEditing != null) CustomCellEditForEditing(this, e); }

        /// <summary>The value shown in a cell.</summary>
        public object GetCellValue(int columnIndex, int rowIndex) { return Cells.GetCellInfo(columnIndex, rowIndex).Value; }

        /// <summary>
        /// A left click on a cell with a value whose field has a check editor: CustomCellEditForEditing, then, unless the
        /// editor is read-only after it, the other of its checked/unchecked values is given in EditValueChanged.
        /// </summary>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseClick(e);
            PivotCellEventArgs komorka = CalcHitInfo(e.Location).CellInfo;
            if (e.Button != System.Windows.Forms.MouseButtons.Left || komorka == null || komorka.Value == null || !(komorka.DataField.FieldEdit is RepositoryItemCheckEdit)) return;
            PivotCustomCellEditEventArgs ee = new PivotCustomCellEditEventArgs(komorka.ColumnIndex, komorka.RowIndex, komorka.Value, komorka.DataField.FieldEdit) { DataField = komorka.DataField, Wiersze = komorka.Wiersze };
            OnCustomCellEditForEditing(ee);
            RepositoryItemCheckEdit ce = ee.RepositoryItem as RepositoryItemCheckEdit;
            if (ce == null || ce.ReadOnly) return;
            using (BaseEdit edytor = new BaseEdit { EditValue = Equals(komorka.Value, ce.ValueChecked) ? ce.ValueUnchecked : ce.ValueChecked })
                OnEditValueChanged(new EditValueChangedEventArgs(komorka.ColumnIndex, komorka.RowIndex, edytor.EditValue, edytor) { DataField = komorka.DataField, Wiersze = komorka.Wiersze });
            Invalidate();
        }

        /// <summary>Writes the fields' places (area, position, visibility, width) as XML.</summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            // The options argument is ignored in this stub, unlike DevExpress, where the layout
            // options decide which parts of the layout are saved. Only the attributes written
            // below are saved, in this stub's own XML format.
            XmlWriterSettings ustawienia = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter xw = XmlWriter.Create(stream, ustawienia))
            {
                xw.WriteStartElement("PivotGridLayout");
                foreach (PivotGridField pole in Fields)
                {
                    xw.WriteStartElement("Field");
                    xw.WriteAttributeString("Name", pole.Name);
                    xw.WriteAttributeString("FieldName", pole.FieldName);
                    xw.WriteAttributeString("Area", pole.Area.ToString());
                    xw.WriteAttributeString("AreaIndex", pole.AreaIndex.ToString(CultureInfo.InvariantCulture));
                    xw.WriteAttributeString("Visible", pole.Visible ? "1" : "0");
                    xw.WriteAttributeString("Width", pole.Width.ToString(CultureInfo.InvariantCulture));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>Puts the fields named in a saved layout back in their places.</summary>
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            // The options argument is ignored here as well, unlike DevExpress, where the layout
            // options decide which parts of the layout are restored. A saved field with no match
            // on both Name and FieldName is skipped, and fields the stream does not name keep
            // their places.
            XmlDocument dokument = new XmlDocument();
            dokument.Load(stream);
            BeginUpdate();
            try
            {
                foreach (XmlElement e in dokument.SelectNodes("/PivotGridLayout/Field"))
                {
                    string strNazwa = e.GetAttribute("Name");
                    PivotGridField pole = Fields.Find(f => f.Name == strNazwa && f.FieldName == e.GetAttribute("FieldName"));
                    if (pole == null) continue;
                    pole.Area = (PivotArea)Enum.Parse(typeof(PivotArea), e.GetAttribute("Area"));
                    pole.AreaIndex = int.Parse(e.GetAttribute("AreaIndex"), CultureInfo.InvariantCulture);
                    pole.Visible = e.GetAttribute("Visible") == "1";
                    pole.Width = int.Parse(e.GetAttribute("Width"), CultureInfo.InvariantCulture);
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}

namespace DevExpress.XtraPivotGrid.Localization
{
    /// <summary>Texts of the pivot grid (the code imports the namespace).</summary>
    public class PivotGridLocalizer
    {
        private static PivotGridLocalizer s_aktywny = new PivotGridLocalizer();
        public static PivotGridLocalizer Active { get { return s_aktywny; } set { s_aktywny = value ?? new PivotGridLocalizer(); } }
    }
}

namespace DevExpress.XtraPivotGrid.Printing
{
    /// <summary>Print settings of a pivot grid (the code imports the namespace).</summary>
    public class PivotGridPrintOptions
    {
        public bool PrintHeadersOnEveryPage { get; set; }
    }
}

namespace DevExpress.XtraPivotGrid
{
    public partial class PivotGridField
    {
        /// <summary>Moves the field to an area at a position.</summary>
        public void SetAreaPosition(PivotArea area, int areaIndex) { Area = area; AreaIndex = areaIndex; }
    }

    public partial class PivotGridControl
    {
        /// <summary>Collapses every field's values.</summary>
        public void CollapseAll() { foreach (PivotGridField pole in Fields) pole.CollapseAll(); }
    }
}
