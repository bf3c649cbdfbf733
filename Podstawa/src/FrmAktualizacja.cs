/*
 * Downloads each listed update file and writes its bytes to disk while the base form shows a
 * marquee bar. DoWork runs on the base form's BackgroundWorker once the form is shown. When it
 * ends, the form closes, and ShowDialog rethrows any exception from a download or save.
 */
using System.Collections.Generic;
using Narzedzia;
using InstallHelper;
using System.Windows.Forms;
using Kontrolki;

namespace Podstawa
{
    public partial class FrmAktualizacja : FrmWykonywanieOperacji
    {
        private readonly IPobieraniePliku _pobieraniePliku;
        private readonly IUmieszczaniePliku _umieszczaniePliku;
        private readonly List<string> _plikiDoPobrania;

        public FrmAktualizacja(List<string> plikiDoPobrania, IPobieraniePliku pobieraniePliku, IUmieszczaniePliku umieszczaniePliku)
            : this()
        {
            _plikiDoPobrania = plikiDoPobrania;
            _pobieraniePliku = pobieraniePliku;
            _umieszczaniePliku = umieszczaniePliku;
        }

        public FrmAktualizacja()
        {
            InitializeComponent();
        }

        protected override void DoWork()
        {
            base.DoWork();
            // The parameterless constructor leaves all three fields null, so such a form just
            // closes without doing anything.
            if (_plikiDoPobrania == null || _pobieraniePliku == null || _umieszczaniePliku == null)
                return;
            Logowanie l = new Logowanie(Katalogi.DebugLog);
            foreach (var item in _plikiDoPobrania)
            {
                l.Zapisz("Pobieranie pliku aktualizacji z bazy danych: " + item);
                var b = _pobieraniePliku.PobierzPlik(item);
                // Files are handled in list order. A thrown exception skips the files that remain.
                _umieszczaniePliku.ZapiszPlik(item, string.Empty, b);
            }
        }

        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            Text = Napisy.Napis("Aktualizacja");
            lblIloscOsob.Text = Napisy.Napis("Trwa aktualizacja aplikacji");
        }
    }
}
