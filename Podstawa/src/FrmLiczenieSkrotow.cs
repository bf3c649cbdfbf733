/*
 * Computes versions or hashes of the listed files under the application's startup folder on the
 * base form's background worker, then exposes the result.
 */
using System.Collections.Generic;
using Narzedzia;
using InstallHelper;
using System.Windows.Forms;

namespace Podstawa
{
    public partial class FrmLiczenieSkrotow : FrmWykonywanieOperacji
    {
        private DSPlikiAktualizacji _plikiProgramuaktualne;

        /// <summary>
        /// Stays null until DoWork has finished, so read it only after ShowDialog returns.
        /// </summary>
        public DSPlikiAktualizacji PlikiProgramuAktualne
        {
            get { return _plikiProgramuaktualne; }
        }

        private List<string> _lstPlikiWBazie;

        public FrmLiczenieSkrotow(List<string> lstPlikiWBazie)
            : this()
        {
            _lstPlikiWBazie = lstPlikiWBazie;
        }
        public FrmLiczenieSkrotow()
        {
            InitializeComponent();
        }

        protected override void DoWork()
        {
            base.DoWork();
            // With the parameterless constructor, the list passed here is null.
            _plikiProgramuaktualne = GeneratorSkrotuPlikow.GenerujWersjeLubSkrotyPlikow(Application.StartupPath,_lstPlikiWBazie);
        }

        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            Text = Napisy.Napis("Aktualizacja");
            lblIloscOsob.Text = Napisy.Napis("Trwa sprawdzanie konieczności wykonania aktualizacji");
        }
    }
}
