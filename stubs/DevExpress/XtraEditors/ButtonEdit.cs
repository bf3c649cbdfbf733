// Stand-in for DevExpress ButtonEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A text editor with buttons at its side; a click raises ButtonPressed and ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> m_przyciski = new List<Button>();

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Raises ButtonPressed then ButtonClick for the button.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled || !Enabled) return;
            OnPressButton(new EditorButtonObjectInfoArgs(button));
            OnClickButton(new EditorButtonObjectInfoArgs(button));
        }

        protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            var e = new ButtonPressedEventArgs(buttonInfo.Button);
            Properties.RaiseButtonPressed(this, e);
            if (ButtonPressed != null) ButtonPressed(this, e);
        }

        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            var e = new ButtonPressedEventArgs(buttonInfo.Button);
            Properties.RaiseButtonClick(this, e);
            if (ButtonClick != null) ButtonClick(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            foreach (EditorButton b in Properties.Buttons)
                if (b.Visible && b.Shortcut != null && b.Shortcut.IsExist && b.Shortcut.Key == e.KeyData)
                {
                    PerformClick(b);
                    e.Handled = true;
                    return;
                }
            base.OnKeyDown(e);
        }

        /// <summary>Text on a button without caption or image, by its kind.</summary>
        private static string Znak(ButtonPredefines p_rodzaj)
        {
            switch (p_rodzaj)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BC";
                case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B2";
                case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return "\u25BA";
                case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "\u25C4";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "X";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Ellipsis: return "...";
                default: return string.Empty;
            }
        }

        /// <summary>Lays out one button control per visible editor button.</summary>
        private void UlozPrzyciski()
        {
            SuspendLayout();
            foreach (Button b in m_przyciski) { Controls.Remove(b); b.Dispose(); }
            m_przyciski.Clear();
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton eb = Properties.Buttons[i];
                if (!eb.Visible) continue;
                var b = new Button
                {
                    Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Width = eb.Width > 0 ? eb.Width : 18,
                    TabStop = false,
                    Enabled = eb.Enabled && Enabled && !Properties.ReadOnly,
                    Image = eb.Image,
                    Text = eb.Image == null ? (string.IsNullOrEmpty(eb.Caption) ? Znak(eb.Kind) : eb.Caption) : string.Empty,
                    FlatStyle = FlatStyle.Flat,
                    Tag = eb,
                    Font = new Font(FontFamily.GenericSansSerif, 7f)
                };
                b.FlatAppearance.BorderSize = 0;
                b.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) OnPressButton(new EditorButtonObjectInfoArgs((EditorButton)((Button)s).Tag)); };
                b.Click += (s, e) => OnClickButton(new EditorButtonObjectInfoArgs((EditorButton)((Button)s).Tag));
                m_przyciski.Add(b);
                Controls.Add(b);
            }
            MaskBox.BringToFront();
            ResumeLayout(true);
        }

        protected internal override void OnPropertiesChangedCore()
        {
            base.OnPropertiesChangedCore();
            UlozPrzyciski();
            // Any TextEditStyle other than Standard only makes the text box read-only here. In
            // DevExpress, HideTextEditor hides the text area entirely.
            MaskBox.ReadOnly = MaskBox.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
        }
    }
}
