/*
 * Base form that gives subclasses fixed hooks: OnLoad reads the profile, installs a closing button
 * as CancelButton, localizes once and sets images, and OnClosed saves the profile. F1 help opens
 * Help.chm from the current directory at the topic named by WskaznikHelpa. Dispose calls
 * OnDisposing at most once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Kontrolki.Dialogi;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Form))]
	public class FrmForm : DevExpress.XtraEditors.XtraForm
    {
        #region Stałe
        private const string PlikPomocy = "Help.chm";
        #endregion

        #region Składowe
        /// <summary>
        /// Once true, OnLoad skips Lokalizuj; the base Lokalizuj sets it, so localization runs on
        /// the first load only, unless an override does not call base.
        /// </summary>
        protected bool CzyPominacLokalizacje = false;
        bool m_bDisposed = false;
        /// <summary>
        /// Subclasses return the button that closes the form; OnLoad makes it CancelButton, so
        /// pressing Escape clicks it. The default null leaves CancelButton unchanged.
        /// </summary>
        protected virtual IButtonControl PrzyciskZamykajacyFormatke
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region Właściwości
        [DefaultValue( "" )]
        public string WskaznikHelpa
        {
            get
            {
                return m_WskaznikHelpa;
            }
            set
            {
                // Stored trimmed and upper-case, e.g. " main " becomes "MAIN"; a null value throws
                // at Trim.
                m_WskaznikHelpa = value.Trim().ToUpper();
            }
        }
        string m_WskaznikHelpa = "";
        #endregion
        #region Konstrukcja

        public FrmForm()
            : base()
        {
            HelpRequested += HandlerHelpRequested;
        }

        #endregion
        #region Przewalidowane
        protected override void OnClosed( EventArgs e )
        {
            base.OnClosed( e );
            ZapiszProfil();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            WczytajProfil();
            if( PrzyciskZamykajacyFormatke != null )
            {
                CancelButton = PrzyciskZamykajacyFormatke;
            }
            if( !CzyPominacLokalizacje )
            {
                Lokalizuj();
            }
            UstawObrazki();
        }
        #endregion

        #region Metody wirtualne

        protected virtual void Lokalizuj()
        {
            CzyPominacLokalizacje = true;
        }

        protected virtual void UstawObrazki()
        {

        }

        #endregion
        protected virtual void OnDisposing()
        {

        }

        protected virtual void WczytajProfil()
        {
        }
        protected virtual void ZapiszProfil()
        {
        }

        private void HandlerHelpRequested( object sender, HelpEventArgs hlpevent )
        {
            string PlikPomocyAbsolutnieSciezkowo = string.Format( "{0}\\{1}", Environment.CurrentDirectory, PlikPomocy );
            // Empty or "OKNOMAIN" opens the file without a topic; any other value, e.g. "MAIN",
            // opens "MAIN.htm".
            string WskaznikNaHelpa = string.IsNullOrEmpty( WskaznikHelpa ) || WskaznikHelpa == "OKNOMAIN" ? string.Empty : string.Format( "{0}.htm", WskaznikHelpa );
            if( !File.Exists( PlikPomocyAbsolutnieSciezkowo ) )
            {
                MessageBox.Show( "Brak pliku pomocy Help.chm", "", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            Help.ShowHelp( this, PlikPomocyAbsolutnieSciezkowo, WskaznikNaHelpa );
        }

        #region Finalizacja
        protected override void Dispose( bool p_bDisposing )
        {
            // The flag makes OnDisposing run at most once, however often Dispose is called;
            // base.Dispose is still called every time.
            if( !m_bDisposed )
            { // "robi" tylko raz - czyli zwalnia raz zajęte zasoby
                if( p_bDisposing )
                {
                    OnDisposing(); // wirtualna metoda, korzystająca z komponentów i obiektów (czyli zarządzanych i niezarządzanych) TYLKO w przypadku wywołania celowego Dispose, a nie z destruktora
                }
                // zwalniania rozpocząte w destruktora lub bezpośrednio po wywołaniu Dispose
                m_bDisposed = true;
            }
            base.Dispose( p_bDisposing );
        }
        #endregion Finalizacja
    }
}
