// Stand-in for DevExpress CheckEdit/PictureEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box editor: EditValue is ValueChecked/ValueUnchecked, Checked its bool; bindable as "Checked" or "EditValue".</summary>
    [DefaultBindingProperty("Checked")]
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox m_pole;
        private bool m_bAktualizacja;

        public CheckEdit()
        {
            m_pole = new CheckBox { Dock = DockStyle.Fill, Text = Properties.Caption, AutoCheck = true };
            m_pole.CheckedChanged += Pole_CheckedChanged;
            PodepnijWewnetrzna(m_pole);
            Controls.Add(m_pole);
            EditValue = Properties.ValueUnchecked;
            Size = new Size(75, 19);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public override Control InnerControl { get { return m_pole; } }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        [Bindable(true)]
        public bool Checked
        {
            get { return EditValue != null && (Equals(EditValue, Properties.ValueChecked) || EditValue is bool && (bool)EditValue); }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : (EditValue == null || EditValue == DBNull.Value) && Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked; }
            set { if (value == CheckState.Indeterminate) EditValue = Properties.ValueGrayed; else Checked = value == CheckState.Checked; }
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

        private void Pole_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAktualizacja) return;
            Checked = m_pole.Checked;
        }

        protected override void OnEditValueChanged()
        {
            m_bAktualizacja = true;
            try { m_pole.Checked = Checked; PokazObrazek(); }
            finally { m_bAktualizacja = false; }
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
        }

        private void PokazObrazek()
        {
            if (Properties.CheckStyle != CheckStyles.UserDefined) { m_pole.Image = null; m_pole.Appearance = Appearance.Normal; return; }
            m_pole.Image = Checked ? Properties.PictureChecked : Properties.PictureUnchecked;
            m_pole.ImageAlign = ContentAlignment.MiddleLeft;
            m_pole.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        protected internal override void OnPropertiesChangedCore()
        {
            if (m_pole == null) return;
            m_pole.Text = Properties.Caption;
            m_pole.AutoCheck = !Properties.ReadOnly;
            if (Properties.Appearance.Options.UseFont && Properties.Appearance.Font != null) Font = Properties.Appearance.Font;
            PokazObrazek();
        }

        protected override void OnCreateControl() { OnPropertiesChangedCore(); base.OnCreateControl(); }

        public void Toggle() { if (!Properties.ReadOnly) Checked = !Checked; }
    }

    /// <summary>A picture editor: EditValue/Image is the picture shown.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox m_obraz;

        public PictureEdit()
        {
            m_obraz = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            PodepnijWewnetrzna(m_obraz);
            Controls.Add(m_obraz);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }

        public override string EditorTypeName { get { return "PictureEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public override Control InnerControl { get { return m_obraz; } }

        public event EventHandler ImageChanged;

        [Bindable(true)]
        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }

        protected override void OnEditValueChanged()
        {
            Image obraz = EditValue as Image;
            if (obraz == null && EditValue is byte[])
                using (var ms = new System.IO.MemoryStream((byte[])EditValue)) obraz = new Bitmap(Image.FromStream(ms));
            m_obraz.Image = obraz;
            base.OnEditValueChanged();
            if (ImageChanged != null) ImageChanged(this, EventArgs.Empty);
        }

        protected internal override void OnPropertiesChangedCore()
        {
            // This stub never applies a SizeMode of Normal, so the picture box keeps its Zoom
            // default or whatever mode was set before. DevExpress PictureEdit applies whichever
            // size mode its properties hold.
            if (m_obraz != null && Properties.SizeMode != PictureBoxSizeMode.Normal) m_obraz.SizeMode = Properties.SizeMode;
        }
    }
}
