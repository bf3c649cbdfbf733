using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Narzedzia;

namespace Aplikacja
{
    public partial class FrmPOSKDSRachunek
    {
        /// <summary>
        /// Klawiatura i prawa strona formatki wracają do stanów zamówienia ("FORM"); "INFO"
        /// oznacza pokazany panel informacji.
        /// </summary>
        private void UstawKlawiature()
        {
            m_strStanKlawiatury = "FORM";
            PokazPanelInformacji();
        }

        /// <summary>
        /// Przycisk bieżącego stanu linijki jest podświetlony i niedostępny; inne stany są
        /// dostępne dla wybranej linijki, do najwyższego stanu tego ekranu (0 - bez ograniczenia).
        /// </summary>
        private void UstalDostepnoscPrzyciskowStanu()
        {
            byte byStan = m_drWybranaLinijka == null ? (byte)0 : WalkaZNullami.Byte2Byte(m_drWybranaLinijka["DSL_DLSID"]);
            foreach (Control c in tlpStanZamowienia.Controls)
            {
                BtnButton btnStan = c as BtnButton;
                if (btnStan == null || !(btnStan.Tag is EnumStanZamowieniaLinijekSprzedazy))
                    continue;
                byte byStanPrzycisku = (byte)(EnumStanZamowieniaLinijekSprzedazy)btnStan.Tag;
                btnStan.Enabled = m_drWybranaLinijka != null && byStanPrzycisku != byStan;
                if (byStanPrzycisku == byStan)
                    MalowaniePrzycisku.ZaznaczPrzycisk(btnStan);
                else
                    MalowaniePrzycisku.OdznaczPrzycisk(btnStan);
            }
        }

        /// <summary>
        /// Opis całego rachunku (ilość x nazwa, wiersz na pozycję): treść powiadomienia klienta
        /// przy wyjściu i zawartość panelu informacji na wydawce.
        /// </summary>
        private void OpiszRachunek()
        {
            m_strCalyOpis = string.Empty;
            for (int i = 0; i < m_bsLinijki.Count; i++)
            {
                DataRow drLinijka = ((DataRowView)m_bsLinijki[i]).Row;
                m_strCalyOpis += KDSHelper.PrezentujIlosc(Convert.ToDecimal(drLinijka["DSL_Ilosc"])) + " x " + drLinijka["ART_Nazwa"].ToString().Trim() + "\r\n";
            }
            rbReceptura.Text = m_strCalyOpis;
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            m_strStanKlawiatury = m_strStanKlawiatury == "INFO" ? "FORM" : "INFO";
            ZaladujInformacjeDodatkowa();
            PokazPanelInformacji();
        }

        /// <summary>
        /// Przy pokazanym panelu informacji: uwagi do kuchni, receptura (opis artykułu) i obrazek
        /// wybranej linijki (fnDSL_SzczegolyLinijki). Na wydawce panel opisuje cały rachunek.
        /// </summary>
        private void ZaladujInformacjeDodatkowa()
        {
            if (m_strStanKlawiatury != "INFO" || m_drWybranaLinijka == null)
                return;
            DataRow drSzczegoly = SqlKomendy.PobierzSzczegolyLinijki(new SqlPolaczenie(), Convert.ToInt64(m_drWybranaLinijka["DSL_ID"]));
            if (drSzczegoly == null)
                return;
            m_iOBRID = WalkaZNullami.Int2Int(drSzczegoly["OBR_ID"]);
            lOpisDoKuchni.Text = WalkaZNullami.String2String(drSzczegoly["DSL_InformacjeDoKuchni"]);
            if (KDSParametry._KDSRodzaj != EnumKDSRodzaje.Wydawka)
                rbReceptura.Text = WalkaZNullami.String2String(drSzczegoly["Receptura"]);
        }

        /// <summary>
        /// Panel informacji zajmuje miejsce stanów zamówienia (na wydawce stanów nie ma).
        /// </summary>
        private void PokazPanelInformacji()
        {
            bool bPokaz = m_strStanKlawiatury == "INFO";
            if (bPokaz == tlpGlowny.Controls.Contains(panInfo))
                return;

            tlpGlowny.SuspendLayout();
            if (bPokaz)
            {
                tlpGlowny.Controls.Remove(gbStanZamowienia);
                tlpGlowny.Controls.Add(panInfo, 7, 0);
                tlpGlowny.SetColumnSpan(panInfo, 4);
                MalowaniePrzycisku.ZaznaczPrzycisk(btnInfo);
            }
            else
            {
                tlpGlowny.Controls.Remove(panInfo);
                if (KDSParametry._KDSRodzaj != EnumKDSRodzaje.Wydawka)
                {
                    tlpGlowny.Controls.Add(gbStanZamowienia, 7, 0);
                    tlpGlowny.SetColumnSpan(gbStanZamowienia, 4);
                }
                MalowaniePrzycisku.OdznaczPrzycisk(btnInfo);
            }
            tlpGlowny.ResumeLayout();
        }

        /// <summary>
        /// Stan z przycisku dla wybranej linijki albo, przy "Wszystkie pozycje", dla wszystkich
        /// pokazanych. Kelner, którego pozycja jest do odbioru, dostaje powiadomienie przy wyjściu.
        /// </summary>
        private void btnStan_Click(object sender, EventArgs e)
        {
            EnumStanZamowieniaLinijekSprzedazy Stan = (EnumStanZamowieniaLinijekSprzedazy)((BtnButton)sender).Tag;
            List<DataRow> listLinijki = new List<DataRow>();
            if (m_bWszystkiePozycje)
            {
                for (int i = 0; i < m_bsLinijki.Count; i++)
                    listLinijki.Add(((DataRowView)m_bsLinijki[i]).Row);
            }
            else if (m_drWybranaLinijka != null)
            {
                listLinijki.Add(m_drWybranaLinijka);
            }

            foreach (DataRow drLinijka in listLinijki)
            {
                SqlKomendy.ZmienStanZamowienia(new SqlPolaczenie(), Convert.ToInt64(drLinijka["DSL_ID"]), (byte)Stan, 1);
                drLinijka["DSL_DLSID"] = (byte)Stan;
                if (Stan == EnumStanZamowieniaLinijekSprzedazy.DoOdbioru)
                {
                    int iOPRID = WalkaZNullami.Int2Int(drLinijka["DSL_OPRID"]);
                    if (!m_listOperatorzyDoPowiadomienia.Contains(iOPRID))
                    {
                        m_listOperatorzyDoPowiadomienia.Add(iOPRID);
                        m_dictOpis[iOPRID] = string.Empty;
                    }
                    m_dictOpis[iOPRID] += KDSHelper.PrezentujIlosc(Convert.ToDecimal(drLinijka["DSL_Ilosc"])) + " x " + drLinijka["ART_Nazwa"].ToString().Trim() + "\r\n";
                }
            }
            UstalDostepnoscPrzyciskowStanu();
        }
    }
}
