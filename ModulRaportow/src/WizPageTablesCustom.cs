/*
 * Replaces the table-selection page of the DevExpress report wizard so that it offers the tables
 * of the DataSet already set as the report's data source. Each time the page becomes active, it
 * clears both lists, adds that DataSet's table names under the tables node and selects that node.
 * CreateDataSet hands the same DataSet back to the base page.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraPrinting.Native;

using DevExpress.XtraReports.Design;

namespace ModulRaportow
{
    public class WizPageTablesCustom: WizPageTables
    {
        private XtraReportWizardBase standardWizard;
        private CustomWizard runner;

        public WizPageTablesCustom(XRWizardRunnerBase runner) : base(runner)
        {
            this.standardWizard = runner.Wizard;
            // Set to null when the runner is not a CustomWizard, and every later access goes
            // through Report on this field.
            this.runner = runner as CustomWizard;
        }

        protected override bool OnSetActive()
        {
            FillAvailableItems();
            UpdateButtons();
            this.tvAvailableItems.SelectedNode = this.tablesNode;
            return true;
        }

        protected override void FillAvailableItems()
        {
            this.tvAvailableItems.Nodes.Clear();
            // Clearing both lists on each activation means any earlier selection is dropped when
            // the user returns to this page.
            this.lvSelectedItems.Items.Clear();

            CreateRootNodes();
            try
            {
                // A direct cast, so a data source that is not a DataSet throws here and ends up in
                // the message box below.
                System.Data.DataSet dataSet = (System.Data.DataSet)this.runner.Report.DataSource;

                System.Collections.Generic.List<string> tableNames = new System.Collections.Generic.List<string>();
                for (int i = 0; i < dataSet.Tables.Count; i++)
                {
                    tableNames.Add(dataSet.Tables[i].TableName);
                }

                AddItemsToNode(this.tablesNode, tableNames.ToArray(), tableNames.ToArray(), 2);                    
                ExpandRootNodes();
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(DesignLookAndFeelHelper.GetLookAndFeel(this.fWizard.DesignerHost), e.Message, "XtraReports");
            }
        }

        /// <summary>
        /// Unlike the cast above, "as" yields null instead of throwing when the data source is not
        /// a DataSet.
        /// </summary>
        protected override System.Data.DataSet CreateDataSet()
        {
            return this.runner.Report.DataSource as System.Data.DataSet;
        }
    }
}
