// Stand-in for DevExpress XtraReports.Design (classic report wizard; outside UI suite, not served here): the wizard
// that builds a report from a table of its data set, its runner, form and pages (plain pages; the tables page lists
// the data set's tables).
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Design
{
    /// <summary>Fields chosen for the report: data field name and caption.</summary>
    public class WizardFieldCollection : List<KeyValuePair<string, string>>
    {
        public void Add(string name, string caption) { Add(new KeyValuePair<string, string>(name, caption)); }
    }

    /// <summary>Builds a report: a detail band with one field per chosen column of the chosen table.</summary>
    public class XtraReportWizardBase
    {
        protected WizardFieldCollection fFields = new WizardFieldCollection();

        public XtraReportWizardBase(XtraReport report)
        {
            Report = report;
            DesignerHost = new DevExpress.XtraReports.UserDesigner.ProjektantRaportu(report);
        }

        public XtraReport Report { get; private set; }
        public IDesignerHost DesignerHost { get; private set; }
        public DataSet Dataset { get { return Report.DataSource as DataSet; } }
        /// <summary>Name of the table the report prints.</summary>
        public string TableSchemaName { get; set; } = string.Empty;
        public WizardFieldCollection Fields { get { return fFields; } }

        /// <summary>Points the report at the chosen table.</summary>
        protected virtual void PrepareDataSet()
        {
            Report.DataMember = TableSchemaName;
        }

        /// <summary>Fills Fields with the columns of the chosen table.</summary>
        public virtual void FillFields()
        {
            fFields.Clear();
        }

        public virtual void BuildReport()
        {
            PrepareDataSet();
            if (fFields.Count == 0) FillFields();
            DetailBand pasmo = new DetailBand { Name = "Detail" };
            int iLewa = 0;
            foreach (KeyValuePair<string, string> pole in fFields)
            {
                pasmo.Controls.Add(new XRControl { Name = "pole" + pole.Key, Text = "[" + pole.Key + "]", Left = iLewa });
                iLewa += 100;
            }
            Report.Bands.Add(pasmo);
        }
    }

    public class NewXtraReportStandardBuilderWizard : XtraReportWizardBase
    {
        public NewXtraReportStandardBuilderWizard(XtraReport report) : base(report) { }
    }

    /// <summary>Runs a wizard on a report.</summary>
    public class XRWizardRunnerBase
    {
        public XRWizardRunnerBase(XtraReport report) { Report = report; }

        public XtraReport Report { get; private set; }
        public XtraReportWizardBase Wizard { get; set; }
    }

    /// <summary>The wizard's window: its pages (controls), with Finish (OK) and Cancel.</summary>
    public class XtraReportWizardForm : Form
    {
        /// <summary>
        /// Here the designerHost argument is ignored, and the form holds only Finish and Cancel and
        /// no pages; the DevExpress wizard form shows its pages with Back and Next navigation.
        /// </summary>
        public XtraReportWizardForm(IDesignerHost designerHost)
        {
            Text = "Report Wizard";
            ClientSize = new Size(500, 380);
            Button btnOK = new Button { Text = "Finish", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnAnuluj = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            base.Controls.Add(btnOK);
            base.Controls.Add(btnAnuluj);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
        }
    }

    /// <summary>A page of the wizard.</summary>
    public class WizPageBase : UserControl
    {
        protected XRWizardRunnerBase fRunner;
        protected XtraReportWizardBase fWizard;

        public WizPageBase(XRWizardRunnerBase runner)
        {
            fRunner = runner;
            fWizard = runner.Wizard;
            Dock = DockStyle.Fill;
        }

        protected virtual bool OnSetActive() { return true; }
        protected void UpdateButtons() { }
    }

    /// <summary>The page choosing the table: the data set's tables in a tree, the chosen ones in a list.</summary>
    public class WizPageTables : WizPageBase
    {
        protected TreeView tvAvailableItems = new TreeView { Dock = DockStyle.Left, Width = 240 };
        protected ListView lvSelectedItems = new ListView { Dock = DockStyle.Fill, View = View.List };
        protected TreeNode tablesNode;

        public WizPageTables(XRWizardRunnerBase runner) : base(runner)
        {
            Controls.Add(lvSelectedItems);
            Controls.Add(tvAvailableItems);
            tvAvailableItems.AfterSelect += delegate (object s, TreeViewEventArgs e)
            {
                if (e.Node != null && e.Node.Parent == tablesNode && fWizard != null) fWizard.TableSchemaName = e.Node.Name;
            };
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            OnSetActive();
        }

        protected override bool OnSetActive()
        {
            FillAvailableItems();
            return true;
        }

        protected virtual void FillAvailableItems()
        {
            tvAvailableItems.Nodes.Clear();
            CreateRootNodes();
            DataSet ds = CreateDataSet();
            if (ds != null)
            {
                List<string> nazwy = new List<string>();
                foreach (DataTable t in ds.Tables) nazwy.Add(t.TableName);
                AddItemsToNode(tablesNode, nazwy.ToArray(), nazwy.ToArray(), 0);
            }
            ExpandRootNodes();
        }

        protected virtual DataSet CreateDataSet() { return fRunner.Report.DataSource as DataSet; }

        protected void CreateRootNodes()
        {
            tablesNode = tvAvailableItems.Nodes.Add("Tables", "Tables");
        }

        protected void AddItemsToNode(TreeNode node, string[] names, string[] displayNames, int imageIndex)
        {
            for (int i = 0; i < names.Length; i++)
                node.Nodes.Add(names[i], displayNames[i], imageIndex, imageIndex);
        }

        protected void ExpandRootNodes()
        {
            foreach (TreeNode n in tvAvailableItems.Nodes) n.Expand();
        }
    }

    public class WizPageWelcome : WizPageBase { public WizPageWelcome(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageChooseFields : WizPageBase { public WizPageChooseFields(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageGrouping : WizPageBase { public WizPageGrouping(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageSummary : WizPageBase { public WizPageSummary(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageGroupedLayout : WizPageBase { public WizPageGroupedLayout(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageUngroupedLayout : WizPageBase { public WizPageUngroupedLayout(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageStyle : WizPageBase { public WizPageStyle(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageReportTitle : WizPageBase { public WizPageReportTitle(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageLabelType : WizPageBase { public WizPageLabelType(XRWizardRunnerBase runner) : base(runner) { } }
    public class WizPageLabelOptions : WizPageBase { public WizPageLabelOptions(XRWizardRunnerBase runner) : base(runner) { } }
}
