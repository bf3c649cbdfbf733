/*
 * Customizes the DevExpress report wizard. A builder subclass binds the report to one named table
 * of the wizard's dataset and offers that table's columns as fields. A DataSet subclass supplies
 * designer display names through Narzedzia.Napisy.Napis. The runner puts the wizard pages into a
 * form, with WizPageTablesCustom in place of the standard tables page. It builds the report
 * through the custom builder only when the dialog returns OK.
 */
#region Подключаемые пространства имен

using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.Design;

#endregion

namespace ModulRaportow
{
    /// <summary>
    /// Кастомный класс мастера генерации.
    /// </summary>
    public class NewXtraReportStandardBuilderWizardCustom : NewXtraReportStandardBuilderWizard
    {
        public NewXtraReportStandardBuilderWizardCustom(XtraReport report)
            : base(report)
        {

        }


        /// <summary>
        /// Sets the report's DataMember to the name of the table picked by TableSchemaName. It then
        /// raises OnComponentChanged on the report so the designer host learns of the change. If
        /// the host offers no change service, the DataMember is still set but no notice is sent.
        /// </summary>
        protected override void PrepareDataSet()
        {
            Report.DataMember = Dataset.Tables[TableSchemaName].TableName;

            IComponentChangeService changeService = (IComponentChangeService)DesignerHost.GetService(typeof(IComponentChangeService));
            if (changeService != null)
                changeService.OnComponentChanged(Report, null, null, null);
        }

        public override void FillFields()
        {
            // The field list is rebuilt from scratch on every call. If the data source is not a
            // DataSet, or it has no tables, the list stays empty.
            fFields.Clear();
            if (this.Report.DataSource is DataSet && ((DataSet)this.Report.DataSource).Tables.Count > 0)
            {
                System.Data.DataTable schemaTable = ((DataSet)this.Report.DataSource).Tables[TableSchemaName];
                int c = schemaTable.Columns.Count;
                for (int i = 0; i < c; i++)
                {
                    string name = schemaTable.Columns[i].ColumnName;
                    // Each column name is added as both the key and the shown value. DataTable
                    // column names are unique, so no key repeats.
                    Fields.Add(name, name);
                }
            }
        }

        
    }
    /// <summary>
    /// Класс данных для перевода в дизайнере.
    /// </summary>
    public class DataSetDoTlumaczenia : DataSet, DevExpress.Data.IDataDictionary
    {
        #region IDataDictionary Members

        /// <summary>
        /// The root of the data source is shown under the translated text for "Dane".
        /// </summary>
        string DevExpress.Data.IDataDictionary.GetDataSourceDisplayName()
        {
            return Narzedzia.Napisy.Napis("Dane");
        }
        string DevExpress.Data.IDataDictionary.GetObjectDisplayName(string dataMember)
        {
            // Each data member name is passed as it stands to Napis, so tables and columns appear
            // under their translated names.
            return Narzedzia.Napisy.Napis(dataMember);
        }


        #endregion

        public void Podstaw(System.Data.DataSet Dane)
        {
            // Merge adds the schema and rows of Dane to what this set already holds rather than
            // replacing it, so calling this twice accumulates data.
            this.Merge(Dane);
        }

    }

    /// <summary>
    /// Класс для перванчивания мастера генерации отчетов. Изменен класс для возможности добавления пользовательского шага мастера, удаления ненужных, перевода.
    /// </summary>
    public class CustomWizard : XRWizardRunnerBase
    {
        /// <summary>
        /// Holds the command last passed to Run.
        /// </summary>
        private ReportCommand wizardCommand; 

        # region Properties
        public ReportCommand WizardCommand
        {
            get{
                return this.wizardCommand;
            }

            set{
                this.wizardCommand = value;
            }
        }
        
        #endregion

        public CustomWizard(XtraReport report) : base(report)
        {

            // Swaps the base builder for the custom one, so BuildReport goes through the
            // overridden PrepareDataSet and FillFields.
            Wizard = new NewXtraReportStandardBuilderWizardCustom(report); //Мой класс

        }

        //метод запуска мастера
        public DialogResult Run(ReportCommand wizardCommand)
        {
            if (this.Report == null)
                return DialogResult.Cancel;

            XtraReportWizardForm cruiser = new XtraReportWizardForm(Wizard.DesignerHost);
            WizardCommand = wizardCommand;
            // The welcome page is left out only when the wizard is started for a new report with a
            // style sheet.
            if (wizardCommand != ReportCommand.NewReportWithStyleSheet)
                cruiser.Controls.Add(new DevExpress.XtraReports.Design.WizPageWelcome(this));
            // The custom tables page comes first among these pages, ahead of the standard field,
            // grouping, summary, layout, style, title and label pages.
            cruiser.Controls.AddRange(new Control[] { new WizPageTablesCustom(this),//мой класс
                                                      new DevExpress.XtraReports.Design.WizPageChooseFields(this),
                                                      new DevExpress.XtraReports.Design.WizPageGrouping(this),
                                                      new DevExpress.XtraReports.Design.WizPageSummary(this),
                                                      new DevExpress.XtraReports.Design.WizPageGroupedLayout(this),
                                                      new DevExpress.XtraReports.Design.WizPageUngroupedLayout(this),
                                                      new DevExpress.XtraReports.Design.WizPageStyle(this),
                                                      new DevExpress.XtraReports.Design.WizPageReportTitle(this),
                                                      new DevExpress.XtraReports.Design.WizPageLabelType(this),
                                                      new DevExpress.XtraReports.Design.WizPageLabelOptions(this) });

            DialogResult result = cruiser.ShowDialog();
            if (result == DialogResult.OK)
            {
                // On Cancel or any other result the report is returned to the caller untouched.
                Wizard.BuildReport();
            }
            return result;
        }

    }

    
}
