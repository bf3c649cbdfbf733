/*
 * Handles Save and Save As in the report designer the same way: it writes the layout to the fixed
 * name plus ".repx", with no file dialog. Before saving it records each detail band's DataMember
 * and removes the DataSet component from the designer container. It also clears the report's
 * adapter and data source. After saving it re-adds the component, restores the data source, marks
 * the report saved and sends Closing.
 */
#region Подключаемые пространства имен

using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Data;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using System.ComponentModel.Design;

#endregion
//saveCommandHandler

namespace ModulRaportow
{
    public class SaveCommandHandler : ICommandHandler
    {
        private XRDesignPanel panel;
        /// <summary>
        /// Base name without extension: "Raport1" is saved as "Raport1.repx".
        /// </summary>
        private string NazwaRaportuDoZapisu = "";

        public SaveCommandHandler(XRDesignPanel panel, String pNazwaRaportuDoZapisu)
        {
            this.panel = panel;
            NazwaRaportuDoZapisu = pNazwaRaportuDoZapisu;
        }

        #region ICommandHandler Members

        public virtual void HandleCommand(ReportCommand command, object[] args, ref bool handled)
        {
            // Any other command is ignored and handled stays false, so other handlers can take it.
            if (!CanHandleCommand(command))
                return;
            Save();
            handled = true;
        }

        public virtual bool CanHandleCommand(ReportCommand command)
        {
            return command == ReportCommand.SaveFile || command == ReportCommand.SaveFileAs;
        }

        #endregion

        #region Стандартный класс сохранения. Изменен нами под генерацию репортов.
        private void Save()
        {
            IDesignerHost host = (IDesignerHost)panel.GetService(typeof(IDesignerHost));
            System.ComponentModel.IComponent component = null;

            // Kept so they can be put back after the data-free save.
            object oldSource = panel.Report.DataSource;
            string oldMember = panel.Report.DataMember;

            Dictionary<DetailReportBand, string> subSpecs = new Dictionary<DetailReportBand, string>();

            foreach (System.ComponentModel.IComponent cmp in host.Container.Components)
            {
                DetailReportBand sub = cmp as DetailReportBand;
                if (sub != null)
                    subSpecs.Add(sub, sub.DataMember);
                // If the container holds several DataSet components, only the last one found is
                // removed and re-added.
                if (cmp is DataSet)
                    component = cmp;
            }
            if (component != null)
            {
                host.Container.Remove(component);
            }

            foreach (KeyValuePair<DetailReportBand, string> item in subSpecs)
            {
                // Writes the recorded DataMember values back after the DataSet is removed and
                // before the layout is written.
                item.Key.DataMember = item.Value;
            }
            // Only DataSource is restored after the save; the adapter stays null.
            panel.Report.DataAdapter = null;
            panel.Report.DataSource = null;
            panel.Report.DataMember = oldMember;
            panel.Report.SaveLayout((NazwaRaportuDoZapisu) + ".repx");
            if (component != null)
            {
                host.Container.Add(component);
            }
            panel.Report.DataSource = oldSource;
            panel.ReportState = ReportState.Saved;

            // Closing is sent only after the state is set to Saved.
            panel.ExecCommand(ReportCommand.Closing);
        } 
        #endregion
    }

}
