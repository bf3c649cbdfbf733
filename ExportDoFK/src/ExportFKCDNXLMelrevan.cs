/*
 * Reads document data from SQL into a DataSet and sends each document to a PosFifoClient WCF
 * service as element lines, then a header, then (for PA documents) payments, logging every header
 * it sends. PobierzDane must run first: it fills DaneFK, whose table 0 holds item rows, table 1
 * document headers and table 2 payments. ZapiszWyniki builds the binding in code, opens the client
 * and walks table 1, matching item and payment rows to a header by both unique ID and trimmed full
 * number. Headers with DORID 21 or 201 go out as PA documents with extra KodyJPK lines and
 * payments; every other DORID goes out as a MAG document whose type and series come from the
 * group. After each header the service is asked for its status by the returned ID, and a log entry
 * is written through spLOG_Zapisz.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Kontrolki;
using Zestawienia;
using SQLDostep;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Export target that pushes documents to the PosFifo web service instead of writing a file.
    /// </summary>
    public class ExportFKCDNXLMelrevan : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Filled by PobierzDane and read by ZapiszWyniki by table index: 0 items, 1 headers, 2
        /// payments.
        /// </summary>
        private DataSet DaneFK = new DataSet();
        private string strDodatkowyParametr;
        /// <summary>
        /// Created and opened at the start of ZapiszWyniki and closed after the last document.
        /// </summary>
        private MelrevanCDNXL.PosFifoClient posFifoService;

        /// <summary>
        /// Returns false when the query gives null, no tables or no rows in table 0; the extra
        /// parameter is stored in either case.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            bool blWynik = true;

            DaneFK = SqlKomendy.PobranieDanychComarchERPMelrevan(new SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            if (DaneFK == null || DaneFK.Tables.Count == 0 || DaneFK.Tables[0].Rows.Count == 0)
            {
                blWynik = false;
            }
            strDodatkowyParametr = DodatkowyParametr;
            return blWynik;
        }

        /// <summary>
        /// Requires DaneFK to have been filled with tables 0 to 2 by PobierzDane. Returns true once
        /// the loop ends; a failing cast or service call throws out of the method.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            bool czyWszystko = false;

            // Collects the distinct non-empty KodyJPK values of one PA document's items; emptied
            // after that document's codes are sent.
            List<string> lsKodyJPK = new List<string>();
            string strKodJPK = string.Empty;

            string myBindingName = "icWcfPosFifo.PosFifo1";
            string myEndpointAddress = "http://pos-fifo.example:8088/icWcfPosFifo/icWcfPosFifo.PosFifo.svc/icWcfPosFifo.PosFifo";

            // One-minute open, close, send and receive timeouts, no security, UTF-8 text messages,
            // received messages capped at 65536 bytes and a 524288-byte buffer pool.
            System.ServiceModel.WSHttpBinding myBinding = new System.ServiceModel.WSHttpBinding();

            myBinding.Name = myBindingName;
            myBinding.CloseTimeout = new TimeSpan(0, 1, 0);
            myBinding.OpenTimeout = new TimeSpan(0, 1, 0);
            myBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);
            myBinding.SendTimeout = new TimeSpan(0, 1, 0);
            myBinding.Security.Mode = System.ServiceModel.SecurityMode.None;

            myBinding.AllowCookies = false;
            myBinding.BypassProxyOnLocal = false;
            myBinding.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;
            myBinding.MaxBufferPoolSize = System.Convert.ToUInt32(524288);
            myBinding.MaxReceivedMessageSize = System.Convert.ToUInt32(65536);
            myBinding.MessageEncoding = System.ServiceModel.WSMessageEncoding.Text;
            myBinding.TextEncoding = System.Text.Encoding.UTF8;
            myBinding.UseDefaultWebProxy = true;

            System.ServiceModel.EndpointAddress myEndpoint = new System.ServiceModel.EndpointAddress(myEndpointAddress);
            
            try
            {
                posFifoService = new MelrevanCDNXL.PosFifoClient(myBinding, myEndpoint);
                posFifoService.Open();
            }
            catch (Exception)
            {
            }
            #region SERWIS WWW
            

            // Declared outside the loop, so idMagazynu still holds the SSP_Nr of the last matched
            // item when the KodyJPK lines are built.
            DataRow drDaneFK, drElementyDoEksportu, drPlatnosci;
            long UnikatowyNumer = 0;
            string numerDokumentu = string.Empty;
            int numerPozycji = 0;
            int idMagazynu = 0;
            byte GrupaID = 0;

            // Each row of table 1 is one document header; its items and payments are found by
            // scanning tables 0 and 2 in full, so the work grows with headers times rows.
            for (int i = 0; i < DaneFK.Tables[1].Rows.Count; i++)
            {
                drDaneFK = DaneFK.Tables[1].Rows[i];
                // These casts unbox, so the columns must hold exactly long and byte or an
                // InvalidCastException is thrown.
                UnikatowyNumer = (long)drDaneFK["UnikalnyIDDokumentu"];
                numerDokumentu = drDaneFK["PelnyNumerDokumentu"].ToString().Trim();
                GrupaID = (byte)drDaneFK["DORID"];

                #region DOKUMENTY PRZYCHODOWE
                // DORID 21 or 201 takes the PA path; any other value takes the MAG path below.
                if (GrupaID == 21 || GrupaID == 201)
                {
                    // Restarts at zero for each document and ends as its item count, which the
                    // header sends as IlePoz.
                    numerPozycji = 0;

                    for (int j = 0; j < DaneFK.Tables[0].Rows.Count; j++)
                    {
                        drElementyDoEksportu = DaneFK.Tables[0].Rows[j];
                        // A row belongs to this header only when both the unique ID and the
                        // trimmed full number are equal.
                        if ((long)drElementyDoEksportu["UnikalnyIDDokumentu"] == UnikatowyNumer && drElementyDoEksportu["PelnyNumerDokumentu"].ToString().Trim() == numerDokumentu)
                        {
                            #region ELEMENTY PA
                            numerPozycji++;
                            MelrevanCDNXL.icKomPAelem el = new MelrevanCDNXL.icKomPAelem();
                            el.Pozycja = numerPozycji;
                            // The same SSP_Nr fills both MagID and, as text, KasaID.
                            idMagazynu = (int)drElementyDoEksportu["SSP_Nr"];
                            el.MagID = idMagazynu;
                            el.KasaID = idMagazynu.ToString().Trim();
                            el.DokPosNr = drElementyDoEksportu["PelnyNumerDokumentu"].ToString().Trim();
                            // Left-padded to 8 characters and every space turned into '0', so
                            // "1234" becomes "00001234" and "12 34" becomes "00012034"; longer
                            // codes pass unchanged.
                            el.TwrKod = drElementyDoEksportu["NumerArtykulu"].ToString().PadLeft(8).Replace(' ', '0');
                            el.Ilosc = (decimal)drElementyDoEksportu["Ilosc"];
                            el.WartoscNetto = (decimal)drElementyDoEksportu["WartoscNetto"];
                            el.Wartosc = (decimal)drElementyDoEksportu["WartoscBrutto"];
                            el.StawkaVat = (decimal)drElementyDoEksportu["VAT_Procent"];
                            el.Koszt = (decimal)drElementyDoEksportu["Koszt"];

                            MelrevanCDNXL.icKomPAelemRes elRes = new MelrevanCDNXL.icKomPAelemRes();

                            posFifoService.DodajElemPA(el);
                            #endregion

                            #region KODY JPK
                            strKodJPK = drElementyDoEksportu["KodyJPK"].ToString().Trim();

                            // Empty codes and repeats are skipped, so each code is sent once per
                            // document.
                            if (strKodJPK.Length > 0 && (!lsKodyJPK.Contains(strKodJPK)))
                            {
                                lsKodyJPK.Add(strKodJPK);
                            }
                            #endregion
                        }
                    }

                    #region KODY JPK
                    // Each code is sent as an extra element with Pozycja 0, zero quantity and
                    // values and StawkaVat -1; these lines are not counted in numerPozycji.
                    if (lsKodyJPK.Count > 0)
                    {
                        foreach (string str in lsKodyJPK)
                        {
                            MelrevanCDNXL.icKomPAelem elJPK = new MelrevanCDNXL.icKomPAelem();
                            elJPK.Pozycja = 0;
                            elJPK.MagID = idMagazynu;
                            elJPK.KasaID = idMagazynu.ToString().Trim();
                            elJPK.DokPosNr = numerDokumentu;
                            elJPK.TwrKod = str;
                            elJPK.Ilosc = 0;
                            elJPK.WartoscNetto = 0;
                            elJPK.Wartosc = 0;
                            elJPK.StawkaVat = -1;
                            elJPK.Koszt = 0;
                            MelrevanCDNXL.icKomPAelemRes elJPKRes = new MelrevanCDNXL.icKomPAelemRes();
                            posFifoService.DodajElemPA(elJPK);
                        }
                    }

                    // Without this the codes of one document would be sent again with the next PA
                    // document.
                    lsKodyJPK.Clear();
                    #endregion

                    #region DOKUMENTY PA
                    // The header is sent after all its elements, so IlePoz already holds the final
                    // item count.
                    MelrevanCDNXL.icKomPAnag nag = new MelrevanCDNXL.icKomPAnag();
                    nag.MagID = (int)drDaneFK["SSP_Nr"];
                    nag.KasaID = drDaneFK["SSP_Nr"].ToString().Trim();
                    nag.DokPosNr = drDaneFK["PelnyNumerDokumentu"].ToString().Trim();
                    nag.DataSpr = Convert.ToDateTime(drDaneFK["DataDokumentu"]);

                    // CzyKorekta and PAN_ID pick DokTyp: correction with PAN_ID 1 gives "3", other
                    // corrections "4", non-correction with PAN_ID 1 gives "2", anything else "1".
                    if (Convert.ToBoolean(drDaneFK["CzyKorekta"]))
                    {
                        if (Convert.ToInt16(drDaneFK["PAN_ID"]) == 1)
                        {
                            nag.DokTyp = "3";
                        }
                        else
                        {
                            nag.DokTyp = "4";
                        }
                    }
                    else
                    {
                        if (Convert.ToInt16(drDaneFK["PAN_ID"]) == 1)
                        {
                            nag.DokTyp = "2";
                        }
                        else
                        {
                            nag.DokTyp = "1";
                        }
                    }

                    nag.IlePoz = numerPozycji;
                    nag.UnikatNr = string.Empty;
                    nag.KartaPoklad = string.Empty;
                    nag.KasjerID = string.Empty;
                    nag.Kraj = "PL";
                    nag.NrLotu = string.Empty;
                    nag.Port = string.Empty;
                    // A Kontrahent above zero sets JPK to 1 and copies the customer fields;
                    // otherwise JPK is 0, KntPosID is "0" and the other customer fields are empty.
                    if (Convert.ToInt32(drDaneFK["Kontrahent"]) > 0)
                    {
                        nag.JPK = 1;
                        nag.KntAkronim = drDaneFK["SkrotKontrahenta"].ToString();
                        nag.KntPosID = drDaneFK["Kontrahent"].ToString();
                        nag.KntNazwa = drDaneFK["NazwaKontrahenta"].ToString();
                        nag.KntNIP = drDaneFK["NIP"].ToString();
                        nag.KntKodP = drDaneFK["KodPocztowy"].ToString();
                        nag.KntMiasto = drDaneFK["Miasto"].ToString();
                        nag.KntUlica = drDaneFK["Ulica"].ToString();
                        nag.KntKraj = drDaneFK["Kraj"].ToString();
                    }
                    else
                    {
                        nag.JPK = 0;
                        nag.KntAkronim = string.Empty;
                        nag.KntPosID = "0";
                        nag.KntNazwa = string.Empty;
                        nag.KntNIP = string.Empty;
                        nag.KntKodP = string.Empty;
                        nag.KntMiasto = string.Empty;
                        nag.KntUlica = string.Empty;
                        nag.KntKraj = string.Empty;
                    }

                    MelrevanCDNXL.icKomPAnagRes nagres = new MelrevanCDNXL.icKomPAnagRes();
                    // The returned IDnag feeds both the status query and the log entry.
                    nagres = posFifoService.DodajNagPA(nag);
                    int idDokumentu = nagres.IDnag;
                    MelrevanCDNXL.icKomJakiStatusPAid stat = new MelrevanCDNXL.icKomJakiStatusPAid();
                    stat.DokID = Convert.ToInt32(idDokumentu);
                    // The status reply is not stored; the call only runs after the header is
                    // accepted.
                    posFifoService.StatusPAwgID(stat);
                    SqlPolaczenie loger = new SqlPolaczenie();
                    int iduser = DanePobrane.ZalogowanyUzytkownik.IDPracownika;
                    int opIDLOG = 255;
                    // The log status byte is 1 when the service returned an IDnag above zero and 3
                    // otherwise.
                    byte logopFiskalny = (idDokumentu > 0) ? (byte)1 : (byte)3;
                    int STAID2 = Parametry.STAID;
                    long idEkspDokKOMP2 = UnikatowyNumer;
                    string dane = string.Empty;
                    
                    // The log message carries the document number, IDnag and DokID, which here
                    // hold the same value.
                    SqlKomendy.spLOG_Zapisz(loger, iduser, (byte)opIDLOG, logopFiskalny, STAID2, idEkspDokKOMP2, dane, "Wysyłka dokumentu " + drDaneFK["PelnyNumerDokumentu"].ToString().Trim() + " IDnag:" + System.Convert.ToString(idDokumentu) + " DokID:" + System.Convert.ToString(stat.DokID));

                    #endregion

                    #region PŁATNOŚCI
                    // Payments are matched to the header the same way as items and are sent after
                    // it; every payment goes with Typ "S" and its amount taken from KwotaPLN.
                    for (int ii = 0; ii < DaneFK.Tables[2].Rows.Count; ii++)
                    {
                        drPlatnosci = DaneFK.Tables[2].Rows[ii];
                        if ((long)drPlatnosci["UnikalnyIDDokumentu"] == UnikatowyNumer && drPlatnosci["PelnyNumerDokumentu"].ToString().Trim() == numerDokumentu)
                        {
                            #region PLATNOŚCI PA
                            MelrevanCDNXL.icKomPAplat pl = new MelrevanCDNXL.icKomPAplat();
                            pl.MagID = (int)drPlatnosci["SSP_Nr"];
                            pl.KasaID = drPlatnosci["SSP_Nr"].ToString().Trim();
                            pl.DokPosID = drPlatnosci["PelnyNumerDokumentu"].ToString().Trim();
                            pl.Kurs = (decimal)drPlatnosci["Kurs"];
                            pl.Typ = "S";
                            pl.Waluta = drPlatnosci["Waluta"].ToString().Trim();
                            pl.Wartosc = (decimal)drPlatnosci["KwotaPLN"];

                            MelrevanCDNXL.icKomPAplatRes plres = new MelrevanCDNXL.icKomPAplatRes();
                            posFifoService.DodajPlatPA(pl);
                            #endregion
                        }
                    }
                    #endregion

                }
                #endregion

                #region DOKUMENTY ROZCHODOWE
                else
                {
                    // MAG path: same item matching and counting as the PA path, with no KodyJPK
                    // lines and no payments.
                    numerPozycji = 0;

                    for (int j = 0; j < DaneFK.Tables[0].Rows.Count; j++)
                    {
                        drElementyDoEksportu = DaneFK.Tables[0].Rows[j];
                        if ((long)drElementyDoEksportu["UnikalnyIDDokumentu"] == UnikatowyNumer && drElementyDoEksportu["PelnyNumerDokumentu"].ToString().Trim() == numerDokumentu)
                        {
                            #region ELEMENTY MAG
                            numerPozycji++;
                            MelrevanCDNXL.icKomMAGelem el = new MelrevanCDNXL.icKomMAGelem();
                            el.Pozycja = numerPozycji;
                            el.MagID = (int)drElementyDoEksportu["SSP_Nr"];
                            el.DokPosNr = drElementyDoEksportu["PelnyNumerDokumentu"].ToString().Trim();
                            el.TwrKod = drElementyDoEksportu["NumerArtykulu"].ToString().PadLeft(8).Replace(' ', '0');
                            // Quantity and values lose their sign, so -5 is sent as 5; StawkaVat
                            // keeps its sign.
                            el.Ilosc = Math.Abs((decimal)drElementyDoEksportu["Ilosc"]);
                            el.Wartosc = Math.Abs((decimal)drElementyDoEksportu["WartoscNetto"]);
                            el.WartoscB = Math.Abs((decimal)drElementyDoEksportu["WartoscBrutto"]);
                            el.DataObr = Convert.ToDateTime(drElementyDoEksportu["DataDokumentu"]);
                            el.StawkaVat = (decimal)drElementyDoEksportu["VAT_Procent"];
                            MelrevanCDNXL.icKomMAGelemRes elRes = new MelrevanCDNXL.icKomMAGelemRes();
                            posFifoService.DodajElemMAG(el);
                            #endregion
                        }
                    }

                    #region DOKUMENTY MAG
                    // LOK_Nr is the series base; the switch below appends a suffix per group, e.g.
                    // "01" with group 2 gives "01KS".
                    string seria = drDaneFK["LOK_Nr"].ToString().Trim();
                    MelrevanCDNXL.icKomMAGnag nag = new MelrevanCDNXL.icKomMAGnag();
                    nag.MagID = (int)drDaneFK["SSP_Nr"];
                    nag.DokPosNr = drDaneFK["PelnyNumerDokumentu"].ToString().Trim();
                    nag.DataObr = Convert.ToDateTime(drDaneFK["DataDokumentu"]);
                    // Holds CzyKorekta of the current header and picks the branch in groups 8, 9
                    // and 11; it does not affect the return value.
                    czyWszystko = (bool)drDaneFK["CzyKorekta"];

                    switch (GrupaID)
                    {
                        case 1:
                            // Checks run in order on the upper-cased group name and the first
                            // match wins, e.g. "Zakup wewnętrzny" contains "WEWNĘTRZNY" and gives
                            // PW with suffix PW; "WA" and "WT" must match the whole name.
                            if (drDaneFK["NazwaGrupyDokumentow"].ToString().ToUpper().Contains("WEWNĘTRZNY"))
                            {
                                nag.Typ = "PW";
                                nag.Seria = seria + "PW";
                            }
                            else if (drDaneFK["NazwaGrupyDokumentow"].ToString().ToUpper().Contains("IMPORTOWY"))
                            {
                                nag.Typ = "FAI";
                                nag.Seria = seria + "IM";
                            }
                            else if (drDaneFK["NazwaGrupyDokumentow"].ToString().ToUpper() == "WA")
                            {
                                nag.Typ = "FAI";
                                nag.Seria = nag.Seria = seria + "WA";
                            }
                            else if (drDaneFK["NazwaGrupyDokumentow"].ToString().ToUpper() == "WT")
                            {
                                nag.Typ = "FAI";
                                nag.Seria = seria + "WT";
                            }
                            else
                            {
                                // Any other group 1 name gives FZ with suffix KR.
                                nag.Typ = "FZ";
                                nag.Seria = seria + "KR";
                            }
                            break;
                        case 2:
                            nag.Typ = "RW";
                            nag.Seria = seria + "KS";
                            break;
                        case 3:
                            nag.Typ = "RW";
                            nag.Seria=seria +"PS";
                            break;
                        case 4:
                            nag.Typ = "PW";
                            nag.Seria=seria +"PS";
                            break;
                        case 5:
                            nag.Typ = "RW";
                            nag.Seria = seria + "RW";
                            break;
                        case 8:
                            if (czyWszystko == true)
                            {
                                nag.Typ = "RW";
                                nag.Seria = seria + "RIR";
                            }
                            else
                            {
                                nag.Typ = "PW";
                                nag.Seria = seria + "RIP";
                            }
                            break;
                        case 9:
                            if (czyWszystko == true)
                            {
                                nag.Typ = "RW";
                                nag.Seria = seria + "RW";
                            }
                            else
                            {
                                nag.Typ = "PW";
                                nag.Seria = seria + "PW";
                            }
                            break;
                        case 11:
                            if (czyWszystko == true)
                            {
                                nag.Typ = "KWS";
                                nag.Seria = seria + "STO";
                            }
                            else
                            {
                                nag.Typ = "RWS";
                                nag.Seria = seria + "STO";
                            }
                            break;
                        case 14:
                            nag.Typ = "RW";
                            nag.Seria = seria + "PS";
                            break;
                        case 15:
                            nag.Typ = "PW";
                            nag.Seria = seria + "PS";
                            break;
                        // Unlisted groups use DORSkrot as the type and the bare LOK_Nr as the
                        // series.
                        default:
                            nag.Typ = drDaneFK["DORSkrot"].ToString().Trim();
                            nag.Seria = seria;
                            break;
                    }
                    nag.IlePozycji = numerPozycji;
                    nag.DokumentZrodlowy = drDaneFK["NumerFaktury"].ToString().Trim();
                    // Only groups 1 and 2 send the customer short name as Dostawca.
                    if (GrupaID == 1 || GrupaID == 2)
                    {
                        nag.Dostawca = drDaneFK["SkrotKontrahenta"].ToString().Trim();
                    }
                    else
                    {
                        nag.Dostawca = string.Empty;
                    }

                    MelrevanCDNXL.icKomMAGnagRes nagres = new MelrevanCDNXL.icKomMAGnagRes();
                    // Same pattern as PA: header after elements, status query by IDnag, then a log
                    // entry with status byte 1 or 3.
                    nagres = posFifoService.DodajNagMAG(nag);
                    int idDokumentu = nagres.IDnag;
                    MelrevanCDNXL.icKomJakiStatusMAGid stat = new MelrevanCDNXL.icKomJakiStatusMAGid();
                    stat.DokID = Convert.ToInt32(nagres.IDnag);
                    posFifoService.StatusMAGwgID(stat);
                    SqlPolaczenie loger = new SqlPolaczenie();
                    int iduser = DanePobrane.ZalogowanyUzytkownik.IDPracownika;
                    int opIDLOG = 255;
                    byte logopFiskalny = (idDokumentu > 0) ? (byte)1 : (byte)3;
                    int STAID2 = Parametry.STAID;
                    long idEkspDokKOMP2 = UnikatowyNumer;
                    string dane = string.Empty;
                    SqlKomendy.spLOG_Zapisz(loger, iduser, (byte)opIDLOG, logopFiskalny, STAID2, idEkspDokKOMP2, dane, "Wysyłka dokumentu " + drDaneFK["PelnyNumerDokumentu"].ToString().Trim() + " IDnag:" + System.Convert.ToString(idDokumentu) + " DokID:" + System.Convert.ToString(stat.DokID));
                       
                    #endregion
                }
                #endregion
            }
            // Reached only when every document went through; an exception in the loop leaves the
            // client open.
            posFifoService.Close();
            #endregion
            
            return true;
        }
    }
}
