// Stand-in for DevExpress combo/check/colour/picture/memo-ex repository items (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Items listed by a combo box edit.</summary>
    public class ComboBoxItemCollection : List<object>
    {
        /// <summary>
        /// A plain list: it has no BeginUpdate or EndUpdate and adding items tells the editor
        /// nothing, unlike the DevExpress collection, which has both and reports its changes.
        /// </summary>
        public new void AddRange(IEnumerable<object> items) { base.AddRange(items); }
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownItemHeight { get; set; }
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_strCaption = "Check";

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public string Caption { get { return m_strCaption; } set { m_strCaption = value; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public Image PictureGrayed { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public System.Windows.Forms.HorizontalAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ColorEdit"; } }
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;
        public bool StoreColorAsInteger { get; set; }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "MemoExEdit"; } }
        public bool ShowIcon { get; set; } = true;
        public System.Windows.Forms.ScrollBars ScrollBars { get; set; } = System.Windows.Forms.ScrollBars.Vertical;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName { get { return "PictureEdit"; } }
        /// <summary>
        /// This stub takes the Windows Forms PictureBoxSizeMode, where DevExpress uses its own
        /// PictureSizeMode values.
        /// </summary>
        public System.Windows.Forms.PictureBoxSizeMode SizeMode { get; set; }
        public bool ShowMenu { get; set; } = true;
        public string NullText { get; set; } = string.Empty;
    }
}
