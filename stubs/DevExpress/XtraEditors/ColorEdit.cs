// Stand-in for DevExpress ColorEdit/MemoExEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A colour editor: EditValue/Color is the colour; the drop-down opens the colour dialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit() { MaskBox.ReadOnly = true; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }

        public override string EditorTypeName { get { return "ColorEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        public event EventHandler ColorChanged;

        [Bindable(true)]
        public Color Color
        {
            get
            {
                if (EditValue is Color) return (Color)EditValue;
                if (EditValue is int) return Color.FromArgb((int)EditValue);
                return Color.Empty;
            }
            set { EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value; }
        }

        public override string GetDisplayText() { return Color.IsEmpty ? string.Empty : Color.IsNamedColor ? Color.Name : string.Format("{0}, {1}, {2}", Color.R, Color.G, Color.B); }

        protected override object ParseEditText(string p_strTekst) { return EditValue; }

        protected override void OnEditValueChanged()
        {
            MaskBox.BackColor = Color.IsEmpty ? SystemColors.Window : Color;
            base.OnEditValueChanged();
            if (ColorChanged != null) ColorChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the standard Windows colour dialog here, after QueryPopUp allows it. DevExpress
        /// ColorEdit shows its own drop-down colour picker instead.
        /// </summary>
        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled) return;
            var e = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, e);
            if (e.Cancel) return;
            using (var dlg = new ColorDialog { Color = Color, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) Color = dlg.Color;
        }
    }

    /// <summary>A text editor whose drop-down is a large multi-line box; OK takes its text.</summary>
    public class MemoExEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }

        public override string EditorTypeName { get { return "MemoExEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

        protected override Control CreatePopupControl()
        {
            var panel = new Panel { Height = 160 };
            var memo = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = Properties.ScrollBars, Dock = DockStyle.Fill, Text = Convert.ToString(EditValue), ReadOnly = Properties.ReadOnly };
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => ZamknijPopup(memo.Text, true);
            panel.Controls.Add(memo);
            panel.Controls.Add(ok);
            return panel;
        }
    }
}
