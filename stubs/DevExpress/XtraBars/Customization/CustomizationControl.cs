// Stand-in for DevExpress bar customization control (outside UI suite, not served here): only the members Back end calls.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace DevExpress.XtraBars.Customization
{
    /// <summary>The content of the bar customization window: pages Toolbars, Commands and Options with their
    /// lists, check boxes and buttons, built here so that a derived control can change their captions.</summary>
    public class CustomizationControl : XtraUserControl
    {
        protected XtraTabControl tabControl = new XtraTabControl();
        protected XtraTabPage tpToolbars = new XtraTabPage(), tpCommands = new XtraTabPage(), tpOptions = new XtraTabPage();
        protected CheckedListBoxControl toolBarsList = new CheckedListBoxControl();
        protected ListBoxControl lbCategories = new ListBoxControl(), lbCommands = new ListBoxControl();
        protected CheckEdit cbOptionsShowFullMenus = new CheckEdit(), cbOptions_showFullMenusAfterDelay = new CheckEdit(),
            cbOptions_showTips = new CheckEdit(), cbOptions_ShowShortcutInTips = new CheckEdit(), cbOptions_largeIcons = new CheckEdit();
        protected ComboBoxEdit cbOptions_MenuAnimation = new ComboBoxEdit();
        protected PanelControl pnlNBDlg = new PanelControl();
        protected TextEdit tbNBDlgName = new TextEdit();
        protected SimpleButton btClose = new SimpleButton(), btOptions_Reset = new SimpleButton(), btNewBar = new SimpleButton(),
            btDeleteBar = new SimpleButton(), btResetBar = new SimpleButton(), btRenameBar = new SimpleButton();
        protected LabelControl lbDescCaption = new LabelControl(), lbOptions_Other = new LabelControl(), lbOptions_PCaption = new LabelControl(),
            lbCategoriesCaption = new LabelControl(), lbCommandsCaption = new LabelControl(), lbToolbarCaption = new LabelControl(),
            lbOptions_MenuAnimation = new LabelControl();

        /// <summary>
        /// The pages, labels and buttons get no captions and no click handlers here, so they show
        /// blank texts and do nothing unless a derived control sets them. DevExpress fills them
        /// with localized captions and handles their clicks.
        /// </summary>
        public CustomizationControl()
        {
            FlowLayoutPanel pasekToolbars = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 120, FlowDirection = FlowDirection.TopDown };
            pasekToolbars.Controls.AddRange(new Control[] { btNewBar, btRenameBar, btDeleteBar, btResetBar });
            toolBarsList.Dock = DockStyle.Fill;
            lbToolbarCaption.Dock = DockStyle.Top;
            tpToolbars.Controls.AddRange(new Control[] { toolBarsList, pasekToolbars, lbToolbarCaption });

            lbCategories.Dock = DockStyle.Left;
            lbCommands.Dock = DockStyle.Fill;
            lbDescCaption.Dock = DockStyle.Bottom;
            FlowLayoutPanel naglowki = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 20 };
            naglowki.Controls.AddRange(new Control[] { lbCategoriesCaption, lbCommandsCaption });
            tpCommands.Controls.AddRange(new Control[] { lbCommands, lbCategories, lbDescCaption, naglowki });

            FlowLayoutPanel opcje = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            opcje.Controls.AddRange(new Control[] { lbOptions_PCaption, cbOptionsShowFullMenus, cbOptions_showFullMenusAfterDelay, btOptions_Reset,
                lbOptions_Other, cbOptions_largeIcons, cbOptions_showTips, cbOptions_ShowShortcutInTips, lbOptions_MenuAnimation, cbOptions_MenuAnimation });
            tpOptions.Controls.Add(opcje);

            tabControl.TabPages.AddRange(new XtraTabPage[] { tpToolbars, tpCommands, tpOptions });
            tabControl.Dock = DockStyle.Fill;
            pnlNBDlg.Controls.Add(tbNBDlgName);
            pnlNBDlg.Visible = false;
            btClose.Dock = DockStyle.Bottom;
            Controls.AddRange(new Control[] { tabControl, pnlNBDlg, btClose });
        }
    }
}
