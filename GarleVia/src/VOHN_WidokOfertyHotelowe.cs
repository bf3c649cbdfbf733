namespace GarleVia
{
    using GarleVia; 

    public class VOHN_WidokOfertyHotelowe
    {
        public static DBView CreateView()
        {
            DBView dBView = new DBView();
            dBView._Name = "VOHN_WidokOfertyHotelowe";
            // Columns keep their own unaliased names, OHL_… and OHN_…, which is how consumers read
            // them.
            dBView._Text = @"

CREATE VIEW [dbo].[VOHN_WidokOfertyHotelowe]
  
AS
SELECT     dbo.OHL_OfertyHoteloweLinijki.OHL_ID, dbo.OHL_OfertyHoteloweLinijki.OHL_ARTID, dbo.OHL_OfertyHoteloweLinijki.OHL_Ilosc, 
                      dbo.OHL_OfertyHoteloweLinijki.OHL_CenaBrutto, dbo.OHL_OfertyHoteloweLinijki.OHL_VATNr, dbo.OHL_OfertyHoteloweLinijki.OHL_CzyLiczycZaKazdyDzienPobytu, 
                      dbo.OHN_OfertyHoteloweNaglowki.OHN_ID, dbo.OHN_OfertyHoteloweNaglowki.OHN_Nazwa, dbo.OHN_OfertyHoteloweNaglowki.OHN_Opis, 
                      dbo.OHN_OfertyHoteloweNaglowki.OHN_ROPID, dbo.OHN_OfertyHoteloweNaglowki.OHN_CenaPobytu, 
                      dbo.OHN_OfertyHoteloweNaglowki.OHN_CzyCenaLiczonaZaKazdaDobe, dbo.OHN_OfertyHoteloweNaglowki.OHN_CzyCenaZaCalyPokoj, 
                      dbo.OHN_OfertyHoteloweNaglowki.OHN_IloscDniPobytu, dbo.OHN_OfertyHoteloweNaglowki.OHN_WaznaOd, dbo.OHN_OfertyHoteloweNaglowki.OHN_WaznaDo, 
                      dbo.OHN_OfertyHoteloweNaglowki.OHN_OPRID, dbo.OHL_OfertyHoteloweLinijki.OHL_CzyLiczycZaKazdaOsobe, 
                      dbo.OHN_OfertyHoteloweNaglowki.OHN_KwotaZaliczki, dbo.OHN_OfertyHoteloweNaglowki.OHN_ProcentZaliczki
FROM         dbo.OHL_OfertyHoteloweLinijki INNER JOIN
                      dbo.OHN_OfertyHoteloweNaglowki ON dbo.OHL_OfertyHoteloweLinijki.OHL_OHNID = dbo.OHN_OfertyHoteloweNaglowki.OHN_ID


";
            DBIndex dBIndex = new DBIndex();
            return dBView;
        }
    }
}
