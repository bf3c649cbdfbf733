// Stand-in for DevExpress ComboBoxEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A text editor with a drop-down list of Properties.Items; the chosen item becomes EditValue.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        /// <summary>Index of EditValue in Items, -1 when it is not there.</summary>
        [Bindable(true)]
        public int SelectedIndex
        {
            get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return SelectedIndex < 0 ? null : Properties.Items[SelectedIndex]; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // Both events are raised on every EditValue change in this stub, even when the index
            // stays the same (two values not in Items both give -1), whereas DevExpress raises
            // SelectedIndexChanged only when the selected index changes.
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Typed text that matches an item (case-insensitive) selects that item.</summary>
        protected override object ParseEditText(string p_strTekst)
        {
            foreach (object o in Properties.Items)
                if (string.Equals(Convert.ToString(o), p_strTekst, StringComparison.CurrentCultureIgnoreCase)) return o;
            return base.ParseEditText(p_strTekst);
        }

        protected override Control CreatePopupControl()
        {
            var lista = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.None };
            if (Properties.DropDownItemHeight > 0) { lista.DrawMode = DrawMode.OwnerDrawFixed; lista.ItemHeight = Math.Min(255, Properties.DropDownItemHeight); lista.DrawItem += RysujPozycje; }
            foreach (object o in Properties.Items) lista.Items.Add(o);
            lista.SelectedIndex = SelectedIndex;
            lista.Height = Math.Max(lista.ItemHeight, Math.Min(Properties.Items.Count, Properties.DropDownRows) * lista.ItemHeight) + 4;
            lista.MouseClick += (s, e) => { if (lista.SelectedIndex >= 0) ZamknijPopup(lista.SelectedItem, true); };
            lista.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && lista.SelectedIndex >= 0) ZamknijPopup(lista.SelectedItem, true); };
            return lista;
        }

        private static void RysujPozycje(object sender, DrawItemEventArgs e)
        {
            var lista = (ListBox)sender;
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, Convert.ToString(lista.Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }
}
