/*
 * Abstract NotifyGrid controller whose derived classes implement operations keyed by an integer
 * rate id. The operations add a gross or net amount, subtract one with an option to remove the
 * rate when it reaches zero, remove one rate, or remove all rates. It also holds a
 * PokazWszystkieStawki flag that starts false and is not read in this class.
 */
namespace Kontrolki.ZALTARENGrid
{
    public abstract class VatRateNotifyGridController : NotifyGridController
    {
        public abstract void DodajWartoscVatBrutto(int stawkaId, decimal wartoscBrutto);
        public abstract void DodajWartoscVat(int stawkaId, decimal wartoscNetto);
        public abstract void OdejmijWartoscVatBrutto(int stawkaId, decimal wartoscBrutto, bool usunJestiWartoscZero);
        public abstract void OdejmijWartoscVat(int stawkaId, decimal wartoscNetto, bool usunJesliWartoscZero);
        public abstract void UsunStawkeVat(int stawkaId);
        public abstract void UsunWszystkieStawki();

        private bool _pokazWszystkieStawki = false;
        public bool PokazWszystkieStawki
        {
            get { return _pokazWszystkieStawki; }
            set { _pokazWszystkieStawki = value; }
        }

        public VatRateNotifyGridController(WidokiGrida.NotifyGrid gridView)
            : base(gridView)
        {
        }



    }
}
