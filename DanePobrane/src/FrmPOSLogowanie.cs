using System.Collections.Generic;
using Narzedzia;

namespace DanePobrane
{
    /// <summary>
    /// Okno autoryzacji na POS (tryb CHEF i API): to samo sprawdzenie co FrmLogowanie, z linijką dokumentu;
    /// kursor startuje w polu karty.
    /// </summary>
    public class FrmPOSLogowanie : FrmLogowanie
    {
        public FrmPOSLogowanie()
        {
            Name = "FrmPOSLogowanie";
        }

        public void Start(EnumTrybLogowania p_enTryb, string p_strOpisEkranu,
                          List<EnumUprawnienia> p_lstKonieczne, List<EnumUprawnienia> p_lstWystarczajace,
                          long p_lIDDokumentu, long p_lIDLinijkiDokumentu, string p_strTabela)
        {
            Ustaw(p_enTryb, p_strOpisEkranu, p_lstKonieczne, p_lstWystarczajace, p_lIDDokumentu, p_lIDLinijkiDokumentu, p_strTabela, string.Empty);
            ActiveControl = tbKarta;
        }
    }
}
