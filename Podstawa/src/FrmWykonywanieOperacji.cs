using System;
using System.ComponentModel;
using System.Windows.Forms;
using Narzedzia;

namespace Podstawa
{
    public partial class FrmWykonywanieOperacji : Kontrolki.FrmForm
    {

        public FrmWykonywanieOperacji()
        {
            InitializeComponent();
            Text = Napisy.Napis("Aktualizacja");
        }
    
        void Handler_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            DoWork();
        }

        void Handler_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes the form whether DoWork finished or threw; an error is kept for ShowDialog.
            _blad = e.Error;
            this.Close();
        }

        private Exception _blad;

        /// <summary>
        /// Shows the form until the work ends; an exception thrown by DoWork is thrown on to the
        /// caller.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            DialogResult wynik = base.ShowDialog();
            if (_blad != null)
                throw new InvalidOperationException(_blad.Message, _blad);
            return wynik;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
                return;
            _worker.DoWork += Handler_worker_DoWork;
            _worker.RunWorkerCompleted += Handler_worker_RunWorkerCompleted;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode)
                return;
            // Work starts only once the form is visible, so the progress bar shows for the whole
            // run.
            _worker.RunWorkerAsync();
        }
        
        /// <summary>
        /// Runs on the worker thread, so overrides must not touch controls. Left empty, the form
        /// closes right after showing.
        /// </summary>
        protected virtual void DoWork()
        {
        }

    }
}
