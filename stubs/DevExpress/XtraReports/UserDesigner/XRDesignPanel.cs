// Stand-in for DevExpress XtraReports.UserDesigner (report designer host; outside UI suite, not served here): the design
// panel holding a report, its designer host and the command handlers the code adds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportCommand
    {
        None, NewReport, NewReportWizard, NewReportWithStyleSheet, Wizard, OpenFile, SaveFile, SaveFileAs, SaveAll, Closing, Exit
    }

    public enum ReportState { None, Opening, Opened, Changed, Saved }

    /// <summary>Handles designer commands instead of the designer.</summary>
    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args, ref bool handled);
        bool CanHandleCommand(ReportCommand command);
    }

    /// <summary>
    /// The designer's panel (plain host): holds the opened report and its designer host; commands go to the handlers
    /// added last-first until one handles them.
    /// </summary>
    public class XRDesignPanel : Panel
    {
        private readonly List<ICommandHandler> m_lstObslugi = new List<ICommandHandler>();
        private ProjektantRaportu m_host;

        public XtraReport Report { get; private set; }
        public ReportState ReportState { get; set; }

        public event EventHandler ReportStateChanged;

        /// <summary>
        /// Opening a report here only stores it, builds a new host from its components and raises
        /// ReportStateChanged; no design surface, toolbox or property grid is created, unlike the
        /// real panel.
        /// </summary>
        public void OpenReport(XtraReport report)
        {
            Report = report;
            m_host = new ProjektantRaportu(report);
            ReportState = ReportState.Opened;
            if (ReportStateChanged != null) ReportStateChanged(this, EventArgs.Empty);
        }

        public void AddCommandHandler(ICommandHandler handler) { m_lstObslugi.Add(handler); }
        public void RemoveCommandHandler(ICommandHandler handler) { m_lstObslugi.Remove(handler); }

        /// <summary>Runs a command through the handlers; Closing closes the report.</summary>
        public void ExecCommand(ReportCommand command) { ExecCommand(command, new object[0]); }

        public void ExecCommand(ReportCommand command, object[] args)
        {
            bool bObsluzona = false;
            for (int i = m_lstObslugi.Count - 1; i >= 0 && !bObsluzona; i--)
            {
                if (m_lstObslugi[i].CanHandleCommand(command))
                    m_lstObslugi[i].HandleCommand(command, args, ref bObsluzona);
            }
            if (!bObsluzona && command == ReportCommand.Closing)
            {
                Report = null;
                m_host = null;
                ReportState = ReportState.None;
            }
        }

        /// <summary>The designer host of the opened report (IDesignerHost); other services: null.</summary>
        public new object GetService(Type serviceType)
        {
            if (m_host != null && (serviceType == typeof(IDesignerHost) || serviceType == typeof(IContainer)))
                return serviceType == typeof(IContainer) ? (object)m_host.Container : m_host;
            return base.GetService(serviceType);
        }
    }

    /// <summary>The designer host of a report: its components (the report, its data set, detail bands).</summary>
    public class ProjektantRaportu : IDesignerHost
    {
        private readonly Container m_kontener = new Container();
        private readonly ServiceContainer m_uslugi = new ServiceContainer();

        public ProjektantRaportu(XtraReport p_raport)
        {
            RootComponent = p_raport;
            m_kontener.Add(p_raport);
            if (p_raport.DataSource is IComponent) m_kontener.Add((IComponent)p_raport.DataSource);
            foreach (Band b in p_raport.Bands) m_kontener.Add(b);
        }

        public IContainer Container { get { return m_kontener; } }
        public bool InTransaction { get { return false; } }
        public bool Loading { get { return false; } }
        public IComponent RootComponent { get; private set; }
        public string RootComponentClassName { get { return RootComponent.GetType().FullName; } }
        public string TransactionDescription { get { return string.Empty; } }

        public event EventHandler Activated { add { } remove { } }
        public event EventHandler Deactivated { add { } remove { } }
        public event EventHandler LoadComplete { add { } remove { } }
        public event DesignerTransactionCloseEventHandler TransactionClosed { add { } remove { } }
        public event DesignerTransactionCloseEventHandler TransactionClosing { add { } remove { } }
        public event EventHandler TransactionOpened { add { } remove { } }
        public event EventHandler TransactionOpening { add { } remove { } }

        public void Activate() { }
        public IComponent CreateComponent(Type componentClass) { return CreateComponent(componentClass, null); }
        public IComponent CreateComponent(Type componentClass, string name)
        {
            IComponent c = (IComponent)Activator.CreateInstance(componentClass);
            m_kontener.Add(c, name);
            return c;
        }
        /// <summary>
        /// Both overloads give null in this stub, unlike .NET designer hosts, which return a
        /// DesignerTransaction that callers commit or cancel.
        /// </summary>
        public DesignerTransaction CreateTransaction() { return null; }
        public DesignerTransaction CreateTransaction(string description) { return null; }
        public void DestroyComponent(IComponent component) { m_kontener.Remove(component); component.Dispose(); }
        /// <summary>
        /// Always null here, whereas a real designer host returns the designer it created for the
        /// component.
        /// </summary>
        public IDesigner GetDesigner(IComponent component) { return null; }
        public Type GetType(string typeName) { return Type.GetType(typeName); }

        public void AddService(Type serviceType, object serviceInstance) { m_uslugi.AddService(serviceType, serviceInstance); }
        public void AddService(Type serviceType, object serviceInstance, bool promote) { m_uslugi.AddService(serviceType, serviceInstance, promote); }
        public void AddService(Type serviceType, ServiceCreatorCallback callback) { m_uslugi.AddService(serviceType, callback); }
        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) { m_uslugi.AddService(serviceType, callback, promote); }
        public void RemoveService(Type serviceType) { m_uslugi.RemoveService(serviceType); }
        public void RemoveService(Type serviceType, bool promote) { m_uslugi.RemoveService(serviceType, promote); }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IDesignerHost)) return this;
            if (serviceType == typeof(IContainer)) return m_kontener;
            return m_uslugi.GetService(serviceType);
        }
    }
}
