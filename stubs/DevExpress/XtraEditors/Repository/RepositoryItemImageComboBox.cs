// Stand-in for DevExpress image combo box items (outside UI suite, not served here): only the members Back end calls.
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of an image combo box: its text, value and image index.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }

        public string Description { get; set; } = string.Empty;
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : List<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A combo box whose items carry a value and an image (the image list is stored).</summary>
    public class RepositoryItemImageComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public System.Windows.Forms.HorizontalAlignment GlyphAlignment { get; set; }
    }
}
