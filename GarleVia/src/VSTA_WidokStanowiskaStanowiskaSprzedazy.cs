namespace GarleVia
{
    using GarleVia; 

    public class VSTA_WidokStanowiskaStanowiskaSprzedazy
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VSTA_WidokStanowiskaStanowiskaSprzedazy";
            // SSP_CENID is the only column without a table prefix, so it becomes ambiguous if
            // STA_Stanowiska ever gains a column with the same name. The column list is fixed, so
            // columns added to either table do not appear in the view. Because the view is not
            // schema-bound, the underlying tables can be altered without dropping it first.
            dBView._Text = @"


CREATE VIEW [dbo].[VSTA_WidokStanowiskaStanowiskaSprzedazy]
AS
SELECT        dbo.STA_Stanowiska.STA_ID, dbo.STA_Stanowiska.STA_Nr, dbo.STA_Stanowiska.STA_Skrot, dbo.STA_Stanowiska.STA_Nazwa, dbo.STA_Stanowiska.STA_NazwaKomputera, dbo.STA_Stanowiska.STA_DataOstatniejAktywnosci, 
                         dbo.STA_Stanowiska.STA_Opis, dbo.STA_Stanowiska.STA_CzyAutomatycznePobieranieDanych, dbo.STA_Stanowiska.STA_CzyPobieracDane, dbo.STA_Stanowiska.STA_OPRIDOstatnioZalogowany, 
                         dbo.STA_Stanowiska.STA_STAIDNadrzedne, dbo.STA_Stanowiska.STA_CzyStanowiskoPowiadomienCRM, dbo.STA_Stanowiska.STA_NumerSeryjnyTerminala, dbo.SSP_StanowiskaSprzedazy.SSP_ID, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_Nr, dbo.SSP_StanowiskaSprzedazy.SSP_Skrot, dbo.SSP_StanowiskaSprzedazy.SSP_Nazwa, dbo.SSP_StanowiskaSprzedazy.SSP_SSGID, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDZakupu, dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDSprzedazy, dbo.SSP_StanowiskaSprzedazy.SSP_EKRIDStartowy, dbo.SSP_StanowiskaSprzedazy.SSP_SSPIDZwiazane, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_CzyZablokowane, dbo.SSP_StanowiskaSprzedazy.SSP_Opis, dbo.SSP_StanowiskaSprzedazy.SSP_SSTID, dbo.SSP_StanowiskaSprzedazy.SSP_OpisTypu, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_OpisPolaczenia, dbo.SSP_StanowiskaSprzedazy.SSP_CzyAutomatyczneRozmieszczeniePrzyciskow, dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDRR, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDProForma, dbo.SSP_StanowiskaSprzedazy.SSP_LOKIDZamowien, dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDFizycznych, dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDWewnetrzna, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDMarza, dbo.SSP_StanowiskaSprzedazy.SSP_CzyProgramowacGrupyTowarowe, dbo.SSP_StanowiskaSprzedazy.SSP_PANID, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_NumerWymuszanejDrukarkiFiskalnej, dbo.SSP_StanowiskaSprzedazy.SSP_MENID, dbo.SSP_StanowiskaSprzedazy.SSP_CzyWymusicKomunikacje, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_CzyDomyslneDlaOperacjiZInnychLokali, dbo.SSP_StanowiskaSprzedazy.SSP_CzyStanowiskoDlaOperacjiZALTARENBooking, dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDZaliczkiFirmy, 
                         dbo.SSP_StanowiskaSprzedazy.SSP_FVRIDZaliczkiOsoby, dbo.SSP_StanowiskaSprzedazy.SSP_SSSID,
						 SSP_CENID

FROM            dbo.STA_Stanowiska INNER JOIN
                         dbo.SSP_StanowiskaSprzedazy ON dbo.STA_Stanowiska.STA_SSPID = dbo.SSP_StanowiskaSprzedazy.SSP_ID
";
            DBIndex dBIndex = new DBIndex();
            return dBView;
        }
    }
}
