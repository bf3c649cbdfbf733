/*
 * Drives Sharp ER-A cash registers through an external driver program: each operation requests or
 * writes comma-separated .shr files in the driver directory, runs the driver with a command
 * string, and parses whatever files it leaves behind. The constructor derives flags and the model
 * from the sub-type name, and every later method branches on those fields. Odczytaj turns the
 * item, barcode, totals and packaging dumps into the DaneOdczytane tables. Wyczysc deletes every
 * item and barcode in the register and then resets it through Wyzeruj, while Zaprogramuj uploads
 * groups, items, barcodes, returnable packaging, keys and waiters. Every driver run goes through
 * UruchomDriverSharp, which retries once and treats a leftover error.shr as failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace KasyECR
{
    /// <summary>
    /// Register class for Sharp ER-A models built on ECRAbstrakcyjna. The sub-type name, connection
    /// description, programming data, result tables, UruchomDriver and ZapiszDoPlikuBinarnego are
    /// used here but not declared in this class.
    /// </summary>
    public class ECRSharp : ECRAbstrakcyjna
    {
        /// <summary>
        /// Model recognised by the constructor; the parsers and record builders switch on it.
        /// ERA457PF and ERA457 share the same column layouts, and any other value falls into the
        /// default branch and is treated like ERA457PF. The constructor does not set it for an
        /// unrecognised sub-type name, so it then keeps the enum's default value.
        /// </summary>
        protected EnumPodTypSharp OdczytanyPodTyp;
        /// <summary>
        /// Set by Wyczysc and Zaprogramuj: the result of the barcode dump in the full-sync paths,
        /// or simply CzyMaEAN in the shop path. Barcode deletions, barcode uploads in the OLD path
        /// and the packaging upload run only when it is true.
        /// </summary>
        protected bool CzyMaKodyKreskowe;
        /// <summary>
        /// False when the sub-type name contains BEZEAN. Then Odczytaj requests neither the barcode
        /// dump nor the packaging dump, and the shop path of Zaprogramuj builds no barcode list.
        /// </summary>
        protected bool CzyMaEAN;
        /// <summary>
        /// False when the sub-type name contains BEZKASY. Odczytaj then reads every TOCD line of
        /// the totals dump without storing it, and it returns an empty Wplaty table.
        /// </summary>
        protected bool CzyOdczytywacKase;

        /// <summary>
        /// Always reports true for this register type.
        /// </summary>
        protected override bool CzyPobieracTowaryUsuwane
        {
            get { return true; }
        }

        /// <summary>
        /// Inverse of CzyTypSklepowy. It is true only for sub-types whose name contains OLD, and
        /// those are also the ones Zaprogramuj fully synchronises against a fresh dump.
        /// </summary>
        public override bool CzyZapisujeDaneNaBiezaco
        {
            get 
            {
                return CzyTypSklepowy == false;
            }
        }

        /// <summary>
        /// Chooses the Zaprogramuj strategy. True, the default, sends only rows marked by
        /// RodzajOperacji, in batches. The constructor sets it to false for OLD sub-types, which
        /// get a full dump, compare, delete and upload cycle instead. Because the field is public,
        /// it can be changed after construction.
        /// </summary>
        public bool CzyTypSklepowy = true;

        /// <summary>
        /// Name width for this register. Every sub-type, listed or not, yields 16, which matches
        /// the width NazwaSharp is called with when names are written.
        /// </summary>
        public override byte DlugoscNazwyTowaru()
        {
            switch (OdczytanyPodTyp)
            {
                case EnumPodTypSharp.ERA277PS:
                case EnumPodTypSharp.ERA277:
                case EnumPodTypSharp.ERA457:
                case EnumPodTypSharp.ERA457PF: return 16;
            }
            return 16;
        }

        /// <summary>
        /// Highest group number Zaprogramuj sends as a DEP record; groups numbered above it are
        /// skipped without notice. The default is 20, and it becomes 99 for the ER-A457 and
        /// ER-A457PF sub-types.
        /// </summary>
        protected int IloscGrupTowarowych = 20;

        /// <summary>
        /// Snapshot of the items currently held by the register. Wyczysc and the OLD path of
        /// Zaprogramuj rebuild it from the z_kasy.shr and z_bary.shr dumps. PLU lines produce rows
        /// with an empty barcode and barcode lines produce rows with PLU 0, so one article can
        /// appear as two rows.
        /// </summary>
        protected ECR.DSDaneZSharpa DaneOdczytaneZSharpa = new ECR.DSDaneZSharpa();

       /// <summary>
        /// Sharp ER-A457(PF)
        /// </summary>
        /// <param name="SSPID">Identyfikator kasy</param>
        public ECRSharp(int SSPID) : base(SSPID)
        {
            // KatalogDrivera is the Ecr directory under the working directory, and Windows paths
            // ignore case. So NazwaLogu names the same log_00.txt that UruchomDriverSharp opens
            // after a failure. Every driver file is located relative to
            // Environment.CurrentDirectory as it stands when each method runs.
            NazwaLogu = Environment.CurrentDirectory + "\\ECR\\log_00.txt";
            KatalogDrivera = "\\Ecr\\";
            // NazwaPodTypu comes from the base class and is tested case-insensitively for marker
            // words. The flags are read before the name is replaced below by a normalised model
            // name. So 'er-a457pf old bezean' gives CzyMaEAN false, CzyTypSklepowy false, driver
            // k_457pf.exe and 99 groups.
            if (NazwaPodTypu.ToUpper().Contains("BEZEAN"))
                CzyMaEAN = false;
            else
                CzyMaEAN = true;
            if (NazwaPodTypu.ToUpper().Contains("BEZKASY"))
                CzyOdczytywacKase = false;
            else
                CzyOdczytywacKase = true;

            if (NazwaPodTypu.ToUpper().Contains("OLD"))
                CzyTypSklepowy = false;
            // The tests run in order: 457 with PF, 457 without PF, then 277 with PS. The first
            // match sets the driver name, the display name, the sub-type and the group limit; a
            // 277 name without PS matches none of them.
            if (NazwaPodTypu.ToUpper().Contains("457") && NazwaPodTypu.ToUpper().Contains("PF"))
            {
                NazwaDrivera = "k_457pf.exe";
                NazwaPodTypu = "ER-A457PF";
                OdczytanyPodTyp = EnumPodTypSharp.ERA457PF;
                IloscGrupTowarowych = 99;
            }
            else
            {
                if (NazwaPodTypu.ToUpper().Contains("457") && NazwaPodTypu.ToUpper().Contains("PF") == false)
                {
                    NazwaDrivera = "k_457.exe";
                    NazwaPodTypu = "ER-A457";
                    OdczytanyPodTyp = EnumPodTypSharp.ERA457;
                    IloscGrupTowarowych = 99;
                }
                else
                {
                    if (NazwaPodTypu.ToUpper().Contains("277") && NazwaPodTypu.ToUpper().Contains("PS"))
                    {
                        NazwaDrivera = "k_277ps.exe";
                        NazwaPodTypu = "ER-A277PS";
                        OdczytanyPodTyp = EnumPodTypSharp.ERA277PS;
                        IloscGrupTowarowych = 20;
                    }
                    else
                    {
                        // No model matched. The name is only prefixed with the translated
                        // 'unrecognised' text, and NazwaDrivera, OdczytanyPodTyp and
                        // IloscGrupTowarowych keep the values they already had.
                        NazwaPodTypu = Narzedzia.Napisy.Napis("Nierozpoznany") + " " + NazwaPodTypu;
                    }
                }
                
            }
        }

        /// <summary>
        /// Runs the driver with the connection description plus Parametry and decides success from
        /// error.shr in the driver directory. It makes at most two attempts: no error.shr after a
        /// run means success, and an error.shr triggers one retry. When CzyPoStaremu is true, the
        /// driver log is shown after the second failure. The batch loops pass false so that they
        /// keep going without that window.
        /// </summary>
        protected bool UruchomDriverSharp(string Parametry,bool CzyPoStaremu)
        {

           

            // NumerProby doubles as the result flag: 1000 marks success and 2 means both attempts
            // left an error file. Trace: attempt 1 fails (1) and attempt 2 succeeds (1000), giving
            // true. Attempt 1 fails (1) and attempt 2 fails (2), giving false.
            int NumerProby = 0;
            while (NumerProby < 2)
            {
                // error.shr is removed before every attempt so that only a file present after this
                // run counts as that run's failure.
                if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\error.shr"))
                    System.IO.File.Delete(Environment.CurrentDirectory + KatalogDrivera + "\\error.shr");
                // If UruchomDriver itself reports failure, the method returns at once, with no
                // retry, no error-file check and no log window.
                if (UruchomDriver(OpisPolaczenia + Parametry) == false)
                    return false;
                if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\error.shr"))
                    NumerProby += 1;
                else
                    NumerProby = 1000;
            }
            if (NumerProby > 100)
            {
                // After a successful run the method waits 1.5 seconds before returning true. Every
                // successful call therefore costs at least that long, and each batch in the shop
                // path of Zaprogramuj adds the delay again.
                System.Threading.Thread.Sleep(1500);
                return true;
            }
            if (CzyPoStaremu)
            {
                // Reached only after two failed attempts. The viewer opens the driver log, and
                // Dispose is called right after Pokaz.
                DanePobrane.FrmPrzegladarka Frm = new DanePobrane.FrmPrzegladarka();
                Frm.Pokaz(Environment.CurrentDirectory + KatalogDrivera + "\\log_00.txt");
                Frm.Dispose();
            }
            return false;

        }

        public override string NazwaTypuKasy()
        {
            // Display name, for example 'SHARP ER-A457PF' once the constructor has normalised the
            // sub-type name.
            return "SHARP " + NazwaPodTypu;
        }


        /// <summary>
        /// Reads sales data from the register into DaneOdczytane. It requests the dumps, then
        /// parses, in order, the item file, barcode file, totals file and packaging file. Item rows
        /// go to Towary, payment rows to Wplaty and financial totals to Finanse. A failed mandatory
        /// dump or a file that cannot be opened returns false; if that happens after the clearing
        /// step, the tables are left partly filled.
        /// </summary>
        public override bool Odczytaj()
        {
            // The previous log is removed so that a log viewed after a failure in this call holds
            // no older entries; an error while deleting is ignored.
            if (System.IO.File.Exists(NazwaLogu))
            {
                try
                {
                    System.IO.File.Delete(NazwaLogu);
                }
                catch { }
            }

            // The database programming data is needed because barcode lines in z_bary.shr are
            // mapped back to PLU numbers through DaneProgramowania.Towary.
            if (PobierzDaneDoProgramowaniaKasy() == false)
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            System.IO.StreamReader srPlikTekst = null;
            

            // Old dumps are removed first because each parsing section below runs only when its
            // file exists. A dump not requested this time, such as z_bary.shr without EAN, is then
            // absent rather than read from an earlier call.
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kas_opak.shr"))
                System.IO.File.Delete(Environment.CurrentDirectory + KatalogDrivera + "\\z_kas_opak.shr");
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr"))
                System.IO.File.Delete(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr");
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr"))
                System.IO.File.Delete(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr");
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\obroty.shr"))
                System.IO.File.Delete(Environment.CurrentDirectory + KatalogDrivera + "\\obroty.shr");

            // The packaging dump is requested only for ER-A457 and ER-A457PF with EAN support, and
            // its failure aborts. A failed barcode dump only produces a warning; z_bary.shr may
            // then be missing, and its section is skipped.
            if (CzyMaEAN)
            {
                if (OdczytanyPodTyp == EnumPodTypSharp.ERA457PF)
                {
                    if (UruchomDriverSharp("/Fz_kas_opak.shr/D /C7 /S2 /N /T2000", true) == false)
                        return false;
                }
                if (OdczytanyPodTyp == EnumPodTypSharp.ERA457)
                {
                    if (UruchomDriverSharp("/Fz_kas_opak.shr/D /C7 /S2 /N /T2000", true) == false)
                        return false;
                }
                if (UruchomDriverSharp("/Fz_bary.shr/D/CR/N/S2/T1000", true) == false)
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Brak wysyłki barcodów"), 3);
                }
            }
            // The item dump is mandatory for every sub-type; its failure ends the method before
            // any table is cleared.
            if (UruchomDriverSharp("/Fz_kasy.shr/D/CO/N/S2/T1000", true) == false)
                return false;

            int PLU = 0;
            decimal ICCena = 0;
            decimal ICIlosc = 0;
            decimal ICSumaDzienna = 0;

            string[] DaneWiersza = new string[0];
            string Napis = "";
            // ER-A277 sub-types use a different totals command from all the others. Napis always
            // ends up non-empty, so the totals dump is always requested and its failure aborts.
            switch (OdczytanyPodTyp)
            {
                case EnumPodTypSharp.ERA277PS:
                case EnumPodTypSharp.ERA277:
                    Napis = "/Fobroty.shr/D/CT/I0/T2000";
                    break;
                default:
                    Napis = "/Fobroty.shr/D/CU/R1/I0/T2000";
                    break;
            }

			
            if ((Napis.Length > 0) && (UruchomDriverSharp(Napis, true) == false))
            {
                return false;
            }

            // All tables of the result set are emptied and left with no pending row states before
            // the new rows are appended.
            DaneOdczytane.Clear();
            DaneOdczytane.AcceptChanges();
            
            

            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr"))
            {
                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
					WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera+"\\z_kasy.shr",3);
                    return false;
                }
                // Each line is split on commas. Column 0 holds a three-character prefix followed
                // by the PLU, column 13 the price and column 14 the quantity. Every sub-type uses
                // these positions, including ERA277 through the default branch. A line that is too
                // short or has a non-numeric PLU throws out of Odczytaj.
                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    DaneWiersza = Napis.Split(',');
                    switch (OdczytanyPodTyp)
                    {
                        default:
                        case EnumPodTypSharp.ERA457PF:
                            // Substring(3) drops the prefix and Convert.ToInt32 accepts leading
                            // zeros, so a first column whose characters after the third are 000123
                            // gives PLU 123.
                            PLU = Convert.ToInt32(DaneWiersza[0].Substring(3));
                            ICIlosc = KonwersjaString2Decimal(DaneWiersza[14]);
                            ICCena = KonwersjaString2Decimal(DaneWiersza[13]);
                            break;
                        case EnumPodTypSharp.ERA457:
                            PLU = Convert.ToInt32(DaneWiersza[0].Substring(3));
                            ICIlosc = KonwersjaString2Decimal(DaneWiersza[14]);
                            ICCena = KonwersjaString2Decimal(DaneWiersza[13]);

                            break;

                            
                    }

                    // Items with a zero quantity are not added. The other numeric columns of the
                    // row are filled with zeros.
                    if (ICIlosc != 0)
                    {
                        DaneOdczytane.Towary.AddTowaryRow(PLU, 0, ICIlosc, 0, ICCena, 0,0,0,0,0);
                    }

                }

                srPlikTekst.Close();

            }

            // Barcode lines carry the barcode in column 1, the price in column 12 and the quantity
            // in column 13.
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr"))
            {
                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr", 3);
                    return false;
                }
                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    DaneWiersza = Napis.Split(',');
                    switch (OdczytanyPodTyp)
                    {
                        default:
                        case EnumPodTypSharp.ERA457PF:

                            string KodPaskowy = DaneWiersza[1];
                            ICIlosc = KonwersjaString2Decimal(DaneWiersza[13]);
                            ICCena = KonwersjaString2Decimal(DaneWiersza[12]);

                            break;
                        case EnumPodTypSharp.ERA457:

                            KodPaskowy = DaneWiersza[1];
                            ICIlosc = KonwersjaString2Decimal(DaneWiersza[13]);
                            ICCena = KonwersjaString2Decimal(DaneWiersza[12]);

                            break;

                          

                    }

                    // The PLU is found by a linear search over the programming data on trimmed
                    // barcodes. A blank barcode never matches, and the first matching item wins if
                    // several share a barcode. With n barcode lines and m items this costs n×m
                    // comparisons.
                    PLU = 0;
                    foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRowB in this.DaneProgramowania.Towary)
                    {
                        if (DaneWiersza[1].Trim().Length > 0 && TowaryRowB.KodPaskowy.Trim() == DaneWiersza[1].Trim())
                        {
                            PLU = Convert.ToInt32(TowaryRowB.Numer);
                            break;
                        }
                    }
                    // Barcode sales are added only when a matching item was found and the quantity
                    // is non-zero; otherwise they are dropped without a message. The same PLU can
                    // therefore appear in Towary both from z_kasy.shr and from here.
                    if (ICIlosc != 0 && PLU > 0)
                    {
                        DaneOdczytane.Towary.AddTowaryRow(PLU, 0, ICIlosc, 0, ICCena, 0, 0,0, 0,0);
                    }

                }

                srPlikTekst.Close();

            }

            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\obroty.shr"))
            {
                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\obroty.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\obroty.shr", 3);
                    return false;
                }
                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    // Totals lines are key and amount pairs: for every sub-type, column 0 selects
                    // the target and column 1 holds the amount.
                    DaneWiersza = Napis.Split(',');
                    switch (OdczytanyPodTyp)
                    {
                        
                        default:
                        case EnumPodTypSharp.ERA457PF:
                        case EnumPodTypSharp.ERA457:

                            ICSumaDzienna = KonwersjaString2Decimal(DaneWiersza[1]);
                            break;



                    }
                    // Zero amounts and unknown keys add nothing. TOCD keys go to Wplaty with type
                    // 1 or 2. TOC keys go to Finanse with codes 7001→1, 7002→2, 8001–8004→3–6 and
                    // 9001–9007→7–13.
                    if (ICSumaDzienna != 0)
                    {
                        switch (DaneWiersza[0])
                        {
                            case "TOCD001":
                                // With BEZKASY the four TOCD cases are recognised but not stored.
                                if (CzyOdczytywacKase)
                                    DaneOdczytane.Wplaty.AddWplatyRow(0, 1, ICSumaDzienna);
                                break;

                            case "TOCD002":
                                if (CzyOdczytywacKase)
                                    DaneOdczytane.Wplaty.AddWplatyRow(0, 2, ICSumaDzienna);
                                break;

                            // TOCD101 and TOCD102 are stored with the sign flipped. For example,
                            // an amount of 50 on a TOCD101 line adds a Wplaty row of -50 with type
                            // 1.
                            case "TOCD101":
                                if (CzyOdczytywacKase)
                                    DaneOdczytane.Wplaty.AddWplatyRow(0, 1, -ICSumaDzienna);
                                break;

                            case "TOCD102":
                                if (CzyOdczytywacKase)
                                    DaneOdczytane.Wplaty.AddWplatyRow(0, 2, -ICSumaDzienna);
                                break;

                            case "TOC7001":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 1, ICSumaDzienna);
                                break;

                            case "TOC7002":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 2, ICSumaDzienna);
                                break;

                            case "TOC9001":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 7, ICSumaDzienna);
                                break;

                            case "TOC9002":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 8, ICSumaDzienna);
                                break;

                            case "TOC9003":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 9, ICSumaDzienna);
                                break;

                            case "TOC9004":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 10, ICSumaDzienna);
                                break;

                            case "TOC8001":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 3, ICSumaDzienna);
                                break;

                            case "TOC8002":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 4, ICSumaDzienna);
                                break;

                            case "TOC8003":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 5, ICSumaDzienna);
                                break;

                            case "TOC8004":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 6, ICSumaDzienna);
                                break;

                            case "TOC9005":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 11, ICSumaDzienna);
                                break;

                            case "TOC9006":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 12, ICSumaDzienna);
                                break;

                            case "TOC9007":
                                DaneOdczytane.Finanse.AddFinanseRow(0, 13, ICSumaDzienna);
                                break;

                        }
                    }

                }

                srPlikTekst.Close();

            }

            // Packaging lines use column 0 for the prefixed PLU, column 4 for the price and column
            // 5 for the quantity. They are added to Towary in the same way as ordinary items.
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kas_opak.shr"))
            {
                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_kas_opak.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_kas_opak.shr", 3);
                    return false;
                }
                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    DaneWiersza = Napis.Split(',');
                    switch (OdczytanyPodTyp)
                    {                        
                        default:
                        case EnumPodTypSharp.ERA457PF:

                            PLU = Convert.ToInt32(DaneWiersza[0].Substring(3));
                            ICIlosc = KonwersjaString2Decimal(DaneWiersza[5]);
                            ICCena = KonwersjaString2Decimal(DaneWiersza[4]);

                            break;
                        case EnumPodTypSharp.ERA457:

                            PLU = Convert.ToInt32(DaneWiersza[0].Substring(3));
                            ICIlosc = KonwersjaString2Decimal(DaneWiersza[5]);
                            ICCena = KonwersjaString2Decimal(DaneWiersza[4]);

                            break;

                            
                    }

                    if (ICIlosc != 0)
                    {
                        DaneOdczytane.Towary.AddTowaryRow(PLU, 0, ICIlosc, 0, ICCena, 0,0,0,0,0);
                    }

                }

                srPlikTekst.Close();

            }

            // For BEZKASY sub-types the method returns Wplaty empty and with no pending changes.
            if (CzyOdczytywacKase == false)
            {
                this.DaneOdczytane.Wplaty.Clear();
                this.DaneOdczytane.Wplaty.AcceptChanges();
            }

            return true;
        }

        /// <summary>
        /// Connection test: it succeeds when the driver runs a waiter dump without leaving
        /// error.shr. The dumped file is not read.
        /// </summary>
        public override bool Test()
        {

            if (System.IO.File.Exists(NazwaLogu))
            {
                try
                {
                    System.IO.File.Delete(NazwaLogu);
                }
                catch { }
            }
            return UruchomDriverSharp("/D /Fkelnerzy.shr /CT", true);
        }


        /// <summary>
        /// Runs four driver commands in a fixed order, the second only with EAN support. The first
        /// failure returns false and skips the rest. Wyczysc calls this method as its last step.
        /// </summary>
        public override bool Wyzeruj()
        {

            

            if (System.IO.File.Exists(NazwaLogu))
            {
                try
                {
                    System.IO.File.Delete(NazwaLogu);
                }
                catch { }
            }


            if (UruchomDriverSharp("/D/CX/T2000", true) == false)
                return false;

            if (CzyMaEAN)
            {
                if (UruchomDriverSharp("/D/C2/T2000", true) == false)
                    return false;
            }

            if (UruchomDriverSharp("/D/C6/R150/T2000", true) == false)
                return false;
            
            if (UruchomDriverSharp("/D/C6/R100/T2000", true) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Converts a name into the fixed-width form written to the register. The name is trimmed,
        /// its commas are turned into spaces so it cannot split a comma-separated record, it is cut
        /// to Dlugosc characters, Polish letters are replaced from the table, and spaces are padded
        /// on the right. Each input character yields one output character, so the result is always
        /// exactly Dlugosc long. A null name throws.
        /// </summary>
        protected string NazwaSharp(string Nazwa,int Dlugosc)
        {
            string Wynik = string.Empty;
            Nazwa = Nazwa.Trim().Replace(',', ' ');         
            // Example with Dlugosc 16: 'Śledź, 1kg' becomes 'Śledź  1kg' (10 characters). Ś and ź
            // are then substituted from the table, and six spaces pad the result to 16.
            for (int t = 0; t < Nazwa.Length && t < Dlugosc; t++)
            {
                // Each character is looked up in this fixed substitution table; characters not
                // listed, including all of ASCII, pass through unchanged.
                switch (Nazwa[t])
                {
                    case 'Ą': Wynik = Wynik + 'Ä'; break;
                    case 'Ć': Wynik = Wynik + 'Å'; break;
                    case 'Ę': Wynik = Wynik + 'Ç'; break;
                    case 'Ł': Wynik = Wynik + 'Ê'; break;
                    case 'Ń': Wynik = Wynik + 'Ì'; break;
                    case 'Ó': Wynik = Wynik + 'Æ'; break;
                    case 'ą': Wynik = Wynik + 'Í'; break;
                    case 'ć': Wynik = Wynik + 'Î'; break;
                    case 'ę': Wynik = Wynik + 'Ð'; break;
                    case 'ł': Wynik = Wynik + 'Ó'; break;
                    case 'ń': Wynik = Wynik + 'Õ'; break;
                    case 'ó': Wynik = Wynik + 'Ï'; break;
                    case 'Ś': Wynik = Wynik + 'Ë'; break;
                    case 'Ź': Wynik = Wynik + 'É'; break;
                    case 'Ż': Wynik = Wynik + 'É'; break;
                    case 'ś': Wynik = Wynik + 'Ô'; break;
                    case 'ź': Wynik = Wynik + 'Ò'; break;
                    case 'ż': Wynik = Wynik + 'Ñ'; break;
                    default: Wynik = Wynik + Nazwa[t]; break;
                }
            }
            if (Wynik.Length < Dlugosc)
                Wynik = Wynik.PadRight(Dlugosc);
            return Wynik;

        }

        /// <summary>
        /// Removes every item and barcode currently in the register, then resets it with Wyzeruj.
        /// It dumps items (mandatory) and barcodes (only with EAN, failure tolerated) and loads
        /// both into DaneOdczytaneZSharpa. It writes one deletion record per PLU row and per
        /// barcode longer than 7 characters. Each deletion file is sent only when it holds records,
        /// and barcode deletion is skipped when the barcode dump failed.
        /// </summary>
        public override bool Wyczysc()
        {
            System.IO.BinaryWriter binWriter = null;
            System.IO.BinaryWriter binWriterBary = null;
            System.IO.StreamReader srPlikTekst = null;
            string Napis = string.Empty;

            string[] DaneWiersza = new string[0];

            if (System.IO.File.Exists(NazwaLogu))
            {
                try
                {
                    System.IO.File.Delete(NazwaLogu);
                }
                catch { }
            }

            // The item dump is mandatory; its failure ends Wyczysc before anything is deleted.
            if (UruchomDriverSharp("/Fz_kasy.shr/D/CO/N/S2/T1000",true) == false)
                return false;
            // The result of the barcode dump is kept in CzyMaKodyKreskowe, which later decides
            // whether barcode deletions are sent.
            if (CzyMaEAN)
                CzyMaKodyKreskowe = UruchomDriverSharp("/Fz_bary.shr/D/CR/N/S2/T1000", true);
            else
                CzyMaKodyKreskowe = false;

            // A fresh snapshot replaces the previous one, so rows from an earlier call are not
            // carried over.
            DaneOdczytaneZSharpa = new ECR.DSDaneZSharpa();
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr"))
            {
                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr", 3);
                    return false;
                }
                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    DaneWiersza = Napis.Split(',');
                    switch (OdczytanyPodTyp)
                    {
                        default:
                        case EnumPodTypSharp.ERA457PF:

                            
                            // Item lines store the PLU without its three-character prefix, the
                            // name from column 11, columns 9 and 1 as integers and column 10 as a
                            // decimal. The barcode field is left empty.
                            DaneOdczytaneZSharpa.Towary.AddTowaryRow(Convert.ToInt64(DaneWiersza[0].Substring(3)), DaneWiersza[11], Convert.ToInt32(DaneWiersza[9]), KonwersjaString2Decimal(DaneWiersza[10]), Convert.ToInt32(DaneWiersza[1]),"");
                            break;

                        case EnumPodTypSharp.ERA457:

                           
                            DaneOdczytaneZSharpa.Towary.AddTowaryRow(Convert.ToInt64(DaneWiersza[0].Substring(3)), DaneWiersza[11], Convert.ToInt32(DaneWiersza[9]), KonwersjaString2Decimal(DaneWiersza[10]), Convert.ToInt32(DaneWiersza[1]), "");
                            break;

                           
                    }


                }

                srPlikTekst.Close();

            }
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr"))
            {
                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr", 3);
                    return false;
                }

                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    DaneWiersza = Napis.Split(',');
                    switch (OdczytanyPodTyp)
                    {
                        default:
                        case EnumPodTypSharp.ERA457PF:

                            
                            // Barcode lines store PLU 0, the name from column 10, column 9 as a
                            // decimal, column 2 as an integer and the barcode from column 1. They
                            // therefore produce only barcode deletions below.
                            DaneOdczytaneZSharpa.Towary.AddTowaryRow(0, DaneWiersza[10], 0, KonwersjaString2Decimal(DaneWiersza[9]), Convert.ToInt32(DaneWiersza[2]), DaneWiersza[1]);
                            break;

                        case EnumPodTypSharp.ERA457:

                            
                            DaneOdczytaneZSharpa.Towary.AddTowaryRow(0, DaneWiersza[10], 0, KonwersjaString2Decimal(DaneWiersza[9]), Convert.ToInt32(DaneWiersza[2]), DaneWiersza[1]);
                            break;

                           
                    }

                }

                srPlikTekst.Close();

            }

            // Both deletion files are overwritten on each call. If the second one cannot be
            // created, the first is closed before returning false.
            try
            {
                binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Usun.shr", System.IO.FileMode.Create));
            }
            catch
            {
                binWriter = null;
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Usun.shr", 3);
                return false;
            }
            

            try
            {
                binWriterBary = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Usun_bar.shr", System.IO.FileMode.Create));
            }
            catch
            {
                binWriter.Close();
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Usun_bar.shr", 3);
                return false;
            }
            int PLU = 0;
            int KodPaskowy = 0;
            // The counters PLU and KodPaskowy count the records written and are passed to the
            // driver after /I. A row with both a positive PLU and a long barcode writes to both
            // files.
            foreach(ECR.DSDaneZSharpa.TowaryRow TowaryRow in DaneOdczytaneZSharpa.Towary.Rows)
            {
                switch (OdczytanyPodTyp)
                {
                    default:
                    case EnumPodTypSharp.ERA457PF:

                        if (TowaryRow.PLU > 0)
                        {
                            // PLU numbers are zero-padded to six digits, so PLU 42 becomes
                            // 'PLU000042,'.
                            ZapiszDoPlikuBinarnego("PLU" + TowaryRow.PLU.ToString().Trim().PadLeft(6, '0') + ",", binWriter);
                            PLU++;

                        }
                        if (TowaryRow.KodPaskowy.Trim().Length > 7)
                        {
                            // Only barcodes longer than 7 characters are deleted. The flag after
                            // EAN is 1 for an 8-character barcode and 0 for longer ones. So
                            // '12345678' becomes 'EAN1,12345678,' and '12345678901' becomes
                            // 'EAN0,12345678901,'.
                            ZapiszDoPlikuBinarnego("EAN" + (TowaryRow.KodPaskowy.Trim().Length > 8 ? "0," : "1,") + TowaryRow.KodPaskowy + ",", binWriterBary);
                            KodPaskowy += 1;

                        }
                        break;

                    case EnumPodTypSharp.ERA457:

                        if (TowaryRow.PLU > 0)
                        {
                            ZapiszDoPlikuBinarnego("PLU" + TowaryRow.PLU.ToString().Trim().PadLeft(6, '0') + ",", binWriter);
                            PLU++;

                        }
                        if (TowaryRow.KodPaskowy.Trim().Length > 7)
                        {
                            ZapiszDoPlikuBinarnego("EAN" + (TowaryRow.KodPaskowy.Trim().Length > 8 ? "0," : "1,") + TowaryRow.KodPaskowy + ",", binWriterBary);
                            KodPaskowy += 1;

                        }
                        break;

                        
                }

            }
            binWriter.Close();
            binWriterBary.Close();

            // Nothing is sent for an empty deletion file. Control then continues to the barcodes
            // and to Wyzeruj.
            if (PLU > 0)
            {
                if (UruchomDriverSharp("/FUsun.shr/L/U1/CO/N/I" + PLU.ToString().Trim() + "/T2000", true) == false)
                    return false;
            }
            if (KodPaskowy > 0)
            {
                if (CzyMaKodyKreskowe)
                {
                    if (UruchomDriverSharp("/FUsun_bar.shr/L/U1/CR/N/I" + KodPaskowy.ToString().Trim() + "/T2000", true) == false)
                        return false;
                }
            }

            // The result of Wyzeruj becomes the result of the whole operation.
            return Wyzeruj();
        }

        /// <summary>
        /// Uploads the programming data. Groups go first. Items and barcodes follow, either by full
        /// comparison with a fresh dump (CzyTypSklepowy false) or in batches of rows flagged
        /// through RodzajOperacji. Returnable packaging, key assignments and waiter names come
        /// last. Most failures return false at once and leave later sections unsent, while failed
        /// batches in the shop path are only reported.
        /// </summary>
        public override bool Zaprogramuj()
        {
            if (System.IO.File.Exists(NazwaLogu))
            {
                try
                {
                    System.IO.File.Delete(NazwaLogu);
                }
                catch { }
            }
            // Stops before anything is written to the register when the database data cannot be
            // loaded.
            if (PobierzDaneDoProgramowaniaKasy() == false)
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            System.IO.BinaryWriter binWriter = null;
            System.IO.BinaryWriter binWriterBary = null;
            System.IO.StreamReader srPlikTekst = null;

            bool Jest = false;

            try
            {
                binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Grupy.shr", System.IO.FileMode.Create));
            }
            catch
            {
                binWriter = null;
            }
            if (binWriter == null)
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Grupy.shr", 3);
                return false;
            }


            string Napis = string.Empty;

            // NumeracjaGrup counts the DEP records written and is passed with /I. ProgramowanoMalo
            // is reused in each later section as its record or batch counter.
            int NumeracjaGrup = 0;
            int ProgramowanoMalo = 0;
            string Nazwa = string.Empty;
            string[] DaneWiersza = new string[0];

            string StawkaVAT = "A";

            foreach (Aplikacja.DataSety.DaneDoKas.GrupyRow GrupyRow in this.DaneProgramowania.Grupy)
            {
                if (GrupyRow.Numer <= IloscGrupTowarowych)
                {
                    NumeracjaGrup += 1;
                    StawkaVAT = KodStawkiVAT(GrupyRow.KodStawkiVAT);
                    // The group number is right-aligned in nine characters, so group 5 gives 'DEP'
                    // followed by eight spaces and 5. The rest of the record is fixed except for
                    // the VAT code from KodStawkiVAT and the 16-character encoded name.
                    Napis = "DEP" + GrupyRow.Numer.ToString().Trim().PadLeft(9);
                    switch (OdczytanyPodTyp)
                    {
                        default:
                        case EnumPodTypSharp.ERA457PF:
                            Napis = Napis + ",1,18,0,1,0,0,1," + StawkaVAT + ",0,0,      0.00," + NazwaSharp(GrupyRow.Nazwa, 16)+",";
                            break;
                        case EnumPodTypSharp.ERA457:
                            Napis = Napis + ",1,18,0,1,0,0,1," + StawkaVAT + ",0,0,      0.00," + NazwaSharp(GrupyRow.Nazwa, 16) + ",";
                            break;
                         
                    }
                    ZapiszDoPlikuBinarnego(Napis, binWriter);
                }
            }
            binWriter.Close();

            // The group file is sent unconditionally, with /I0 when no group qualified.
            if (UruchomDriverSharp("/Fgrupy.shr/L/CN/S2/N/I" + NumeracjaGrup.ToString().Trim() + "/S2/N/T2000",true) == false)
                return false;

            #region Pozostałe

            // OLD path: dump the register, delete what the database no longer has, then upload the
            // items that are new or differ.
            if (CzyTypSklepowy == false)
            {
                if (UruchomDriverSharp("/Fz_kasy.shr/D/CO/N/S2/T1000", true) == false)
                {
                    return false;
                }
                // Without EAN support or after a failed barcode dump, CzyMaKodyKreskowe is false.
                // Barcode deletions and uploads below are then skipped, and so is the later
                // packaging upload.
                if (CzyMaEAN)
                {
                    CzyMaKodyKreskowe = UruchomDriverSharp("/Fz_bary.shr/D/CR/N/S2/T1000", true);
                }
                else
                    CzyMaKodyKreskowe = false;

                // The snapshot is rebuilt with the same column positions as in Wyczysc.
                this.DaneOdczytaneZSharpa = new ECR.DSDaneZSharpa();
                #region "WczytanieDanych"
                if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr"))
                {
                    try
                    {
                        srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr", System.Text.Encoding.Default);
                    }
                    catch
                    {
                        srPlikTekst = null;
                        WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_kasy.shr", 3);
                        return false;
                    }
                    while ((Napis = srPlikTekst.ReadLine()) != null)
                    {
                        DaneWiersza = Napis.Split(',');
                        switch (OdczytanyPodTyp)
                        {

                            default:
                            case EnumPodTypSharp.ERA457PF:


                                DaneOdczytaneZSharpa.Towary.AddTowaryRow(Convert.ToInt64(DaneWiersza[0].Substring(3)), DaneWiersza[11], Convert.ToInt32(DaneWiersza[9]), KonwersjaString2Decimal(DaneWiersza[10]), Convert.ToInt32(DaneWiersza[1]),"");
                                break;

                            case EnumPodTypSharp.ERA457:

                               
                                DaneOdczytaneZSharpa.Towary.AddTowaryRow(Convert.ToInt64(DaneWiersza[0].Substring(3)), DaneWiersza[11], Convert.ToInt32(DaneWiersza[9]), KonwersjaString2Decimal(DaneWiersza[10]), Convert.ToInt32(DaneWiersza[1]),"");
                                break;

                           
                        }
                    }
                    srPlikTekst.Close();
                }
                if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr"))
                {
                    try
                    {
                        srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr", System.Text.Encoding.Default);
                    }
                    catch
                    {
                        srPlikTekst = null;
                        WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_bary.shr", 3);
                        return false;
                    }

                    while ((Napis = srPlikTekst.ReadLine()) != null)
                    {
                        DaneWiersza = Napis.Split(',');
                        switch (OdczytanyPodTyp)
                        {
                            default:
                            case EnumPodTypSharp.ERA457PF:


                                DaneOdczytaneZSharpa.Towary.AddTowaryRow(0, DaneWiersza[10], 0, KonwersjaString2Decimal(DaneWiersza[9]), Convert.ToInt32(DaneWiersza[2]), DaneWiersza[1]);
                                break;

                            case EnumPodTypSharp.ERA457:

                                
                                DaneOdczytaneZSharpa.Towary.AddTowaryRow(0, DaneWiersza[10], 0, KonwersjaString2Decimal(DaneWiersza[9]), Convert.ToInt32(DaneWiersza[2]), DaneWiersza[1]);
                                break;

                           
                        }

                    }
                    srPlikTekst.Close();
                }
                #endregion
                #region "UsuwanieTowarow"
                try
                {
                    binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Usun.shr", System.IO.FileMode.Create));
                }
                catch
                {
                    binWriter = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Usun.shr", 3);
                    return false;
                }

                try
                {
                    binWriterBary = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Usun_bar.shr", System.IO.FileMode.Create));
                }
                catch
                {
                    binWriter.Close();
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Usun_bar.shr", 3);
                    return false;
                }

                int UsunietoPLU = 0;
                int UsunietoKodPaskowy = 0;

                // A register row is kept when some non-packaging database item has the same PLU,
                // or the same trimmed barcode longer than 7 characters. Unmatched rows are written
                // to the deletion files: PLU rows to Usun.shr and barcode rows to Usun_bar.shr.
                foreach (ECR.DSDaneZSharpa.TowaryRow TowaryRow in DaneOdczytaneZSharpa.Towary.Rows)
                {
                    Jest = false;

                    foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRowN in this.DaneProgramowania.Towary.Rows)
                    {
                        if (TowaryRowN.CzyOpakowanie == false)
                        {
                            if (TowaryRow.PLU == TowaryRowN.Numer || (TowaryRow.KodPaskowy.Trim() == TowaryRowN.KodPaskowy.Trim() && TowaryRow.KodPaskowy.Trim().Length > 7))
                            {
                                Jest = true;
                                break;
                            }
                        }
                    }
                    if (Jest == false)
                    {
                        if (TowaryRow.PLU > 0)
                        {
                            ZapiszDoPlikuBinarnego("PLU" + TowaryRow.PLU.ToString().Trim().PadLeft(6, '0') + ",", binWriter);
                            UsunietoPLU += 1;

                        }
                        if (TowaryRow.KodPaskowy.Trim().Length > 7)
                        {
                            ZapiszDoPlikuBinarnego("EAN" + (TowaryRow.KodPaskowy.Trim().Length > 8 ? "0," : "1,") + TowaryRow.KodPaskowy + ",", binWriterBary);
                            UsunietoKodPaskowy += 1;
                        }

                    }
                }
                binWriter.Close();
                binWriterBary.Close();

                // Deletions are sent before uploads, so a number freed here can be reused in the
                // same call. Barcode deletions also need a successful barcode dump.
                if (UsunietoPLU > 0)
                {

                    if (UruchomDriverSharp("/FUsun.shr/L/U1/CO/N/I" + UsunietoPLU.ToString().Trim() + "/T2000", true) == false)
                        return false;
                }
                if (UsunietoKodPaskowy > 0)
                {
                    if (CzyMaKodyKreskowe)
                    {
                        if (UruchomDriverSharp("/FUsun_bar.shr/L/U1/CR/N/I" + UsunietoKodPaskowy.ToString().Trim() + "/T2000", true) == false)
                            return false;
                    }
                }
                #endregion "UsuwanieTowarow"

                #region "ProgramowanieTowarow"
                try
                {
                    binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\plu.shr", System.IO.FileMode.Create));
                }
                catch
                {
                    binWriter = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\plu.shr", 3);
                    return false;
                }

                try
                {
                    binWriterBary = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\bar.shr", System.IO.FileMode.Create));
                }
                catch
                {
                    binWriter.Close();
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\bar.shr", 3);
                    return false;
                }

                int ProgramowanoPLU = 0;
                int ProgramowanoKodPaskowy = 0;

                // For each non-packaging item, the first register row with the same PLU or the
                // same long barcode is taken as its counterpart. The item is sent when it has no
                // counterpart, or when its name, price, group or price type differs from that row.
                foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in this.DaneProgramowania.Towary)
                {
                    if (TowaryRow.CzyOpakowanie == false)
                    {
                        ECR.DSDaneZSharpa.TowaryRow TowaryRowRozn = null;
                        Jest = false;
                        foreach (ECR.DSDaneZSharpa.TowaryRow TowaryRowX in this.DaneOdczytaneZSharpa.Towary.Rows)
                        {
                            if (TowaryRowX.PLU == TowaryRow.Numer || (TowaryRowX.KodPaskowy.Trim() == TowaryRow.KodPaskowy.Trim() && TowaryRow.KodPaskowy.Trim().Length > 7))
                            {
                                TowaryRowRozn = TowaryRowX;
                                break;
                            }
                        }
                        // The database name is encoded and padded to 16 characters before the
                        // comparison, so it has the same form as the name written to the register.
                        Nazwa = NazwaSharp(TowaryRow.Nazwa, 16);
                        if (TowaryRowRozn == null)
                        {
                            Jest = true;
                        }
                        else
                        {
                            // TypCeny 1 is treated as an open price, matching the 1 or 2 flag
                            // written into the PLU record below. The comparison uses whichever row
                            // matched first, and that can be a barcode row carrying PLU 0.
                            if (TowaryRowRozn.Nazwa != Nazwa || TowaryRowRozn.Cena != TowaryRow.CenaSprzedazy || TowaryRowRozn.Grupa != TowaryRow.NumerGrupy ||
                                (TowaryRowRozn.TypCeny == 1 && !TowaryRow.CzyCenaOtwarta) || (TowaryRowRozn.TypCeny != 1 && TowaryRow.CzyCenaOtwarta))
                                Jest = true;
                        }

                        if (Jest == true)
                        {

                            // An item with Numer 0 gets no PLU record but can still get a barcode
                            // record.
                            if (TowaryRow.Numer > 0)
                            {
                                switch (OdczytanyPodTyp)
                                {
                                    default:
                                    case EnumPodTypSharp.ERA457PF:

                                        // The PLU record holds the six-digit zero-padded number,
                                        // the group, fixed fields, 1 for an open price or 2
                                        // otherwise, and then the price. In the price text a comma
                                        // becomes a dot and the text is left-padded to 11
                                        // characters. So a price printed as '12,50' becomes six
                                        // spaces followed by '12.50'.
                                        Napis = "PLU" + TowaryRow.Numer.ToString().Trim().PadLeft(6, '0') + "," + TowaryRow.NumerGrupy.ToString().Trim() + ", 0,0,1,0,0,";
                                        Napis = Napis + (TowaryRow.CzyCenaOtwarta ? "1," : "2,") + "0,0," + TowaryRow.CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11) + ",";
                                        Napis = Napis + Nazwa + ",    0.000,     0.00,    0.000,";
                                        break;

                                    case EnumPodTypSharp.ERA457:

                                        Napis = "PLU" + TowaryRow.Numer.ToString().Trim().PadLeft(6, '0') + "," + TowaryRow.NumerGrupy.ToString().Trim() + ", 0,0,1,0,0,";
                                        Napis = Napis + (TowaryRow.CzyCenaOtwarta ? "1," : "2,") + "0,0," + TowaryRow.CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11) + ",";
                                        Napis = Napis + Nazwa + ",    0.000,     0.00,    0.000,";
                                        break;

                                     
                                }
                                ZapiszDoPlikuBinarnego(Napis, binWriter);
                                ProgramowanoPLU++;
                            }
                            if (TowaryRow.KodPaskowy.Trim().Length > 7)
                            {
                                switch (OdczytanyPodTyp)
                                {
                                    default:
                                    case EnumPodTypSharp.ERA457PF:

                                        // Barcode records use flag 1 for an 8-character barcode
                                        // and 0 otherwise, then the group, fixed fields and the
                                        // price. The name field is 'X' plus the first 15
                                        // characters of the encoded name. Substring(0, 15) cannot
                                        // fail here because NazwaSharp always returns 16
                                        // characters.
                                        Napis = "EAN" + (TowaryRow.KodPaskowy.Trim().Length == 8 ? "1" : "0") + "," + TowaryRow.KodPaskowy.Trim() + ",";
                                        Napis = Napis + TowaryRow.NumerGrupy.ToString().Trim() + ", 0,1,0,0,0,111," + TowaryRow.CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11);
                                        Napis = Napis + ",X" + Nazwa.Substring(0, 15) + ',';

                                        break;

                                    case EnumPodTypSharp.ERA457:

                                        Napis = "EAN" + (TowaryRow.KodPaskowy.Trim().Length == 8 ? "1" : "0") + "," + TowaryRow.KodPaskowy.Trim() + ",";
                                        Napis = Napis + TowaryRow.NumerGrupy.ToString().Trim() + ", 0,1,0,0,0,111," + TowaryRow.CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11);
                                        Napis = Napis + ",X" + Nazwa.Substring(0, 15) + ',';
                                        break;

                                         
                                }

                                ZapiszDoPlikuBinarnego(Napis, binWriterBary);
                                ProgramowanoKodPaskowy++;
                            }
                        }
                    }
                }
                binWriter.Close();
                binWriterBary.Close();

                // Each upload runs only when it has records; barcode uploads also need a
                // successful barcode dump.
                if (ProgramowanoPLU > 0)
                {
                    if (UruchomDriverSharp("/Fplu.shr/L/CO/N/S2/I" + ProgramowanoPLU.ToString().Trim() + "/S2/T2000", true) == false)
                        return false;
                }
                if (ProgramowanoKodPaskowy > 0)
                {
                    if (CzyMaKodyKreskowe)
                    {
                        if (UruchomDriverSharp("/Fbar.shr/L/CR/N/S2/I" + ProgramowanoKodPaskowy.ToString().Trim() + "/S2/T2000", true) == false)
                            return false;
                    }
                }
                #endregion
            }
            else
            {
                // Shop path: no dump is taken and barcode support follows CzyMaEAN. Only items
                // with a positive RodzajOperacji are sent, at most 21 records per driver call.
                ProgramowanoMalo = 0;
                CzyMaKodyKreskowe = CzyMaEAN;
                int MaxIlosc = 20;

                List<Aplikacja.DataSety.DaneDoKas.TowaryRow> NoweTowary = new List<Aplikacja.DataSety.DaneDoKas.TowaryRow>();
                List<Aplikacja.DataSety.DaneDoKas.TowaryRow> NoweTowaryEAN = new List<Aplikacja.DataSety.DaneDoKas.TowaryRow>();
                List<Aplikacja.DataSety.DaneDoKas.TowaryRow> ZmieniliNazwe = new List<Aplikacja.DataSety.DaneDoKas.TowaryRow>();
                List<Aplikacja.DataSety.DaneDoKas.TowaryRow> ZmieniliNazweEAN = new List<Aplikacja.DataSety.DaneDoKas.TowaryRow>();
                List<string> NapisyPLU = new List<string>();
                // Rows are sorted into work lists. RodzajOperacji 3 goes to NoweTowary, which the
                // next loop deletes from the register. Values 1, 2 and 4 go to ZmieniliNazwe for
                // reprogramming, and also to ZmieniliNazweEAN when EAN is supported and the
                // barcode is longer than 5 characters. Other positive values are ignored.
                foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in this.DaneProgramowania.Towary)
                {
                    // Numbers above 999999 do not fit the six-digit PLU field, so they are
                    // reported and skipped.
                    if (TowaryRow.Numer > 999999)
                    {
                        WyslijKomunikat(Narzedzia.Napisy.Napis("Za duzy numer PLU") + " " + TowaryRow.Nazwa + " " + TowaryRow.Numer.ToString().Trim(), 3);
                        continue;
                    }
                    if (TowaryRow.CzyOpakowanie)
                        continue;
                    if (TowaryRow.RodzajOperacji <= 0)
                        continue;
                    switch (TowaryRow.RodzajOperacji)
                    {
                        case 1:
                        case 2:
                        case 4:
                            ZmieniliNazwe.Add(TowaryRow);
                            if (TowaryRow.KodPaskowy.Trim().Length > 5 && CzyMaEAN)
                                ZmieniliNazweEAN.Add(TowaryRow);
                            break;
                        case 3:
                            NoweTowary.Add(TowaryRow);
                            break;
                    }
                }

                NapisyPLU.Clear();
                ProgramowanoMalo = 0;
                //usuwanie
                for (int t = 0; t < NoweTowary.Count; t++)
                {
                    // Each number becomes a deletion record, and its row goes into NoweTowaryEAN,
                    // which here tracks only the rows of the current batch.
                    Napis = "PLU" + NoweTowary[t].Numer.ToString().Trim().PadLeft(6, '0') + "," ;
                    NapisyPLU.Add(Napis);
                    NoweTowaryEAN.Add(NoweTowary[t]);
                    ProgramowanoMalo++;

                    // A batch is flushed once it holds 21 records, or at the last row, so 45 rows
                    // give batches of 21, 21 and 3. An empty list sends nothing.
                    if (ProgramowanoMalo > MaxIlosc || t >= (NoweTowary.Count-1))
                    {
                        ProgramowanoMalo = 0;
                        try
                        {
                            // NewPlu.shr is recreated for every batch, so it only ever holds the
                            // current batch.
                            binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\NewPlu.shr", System.IO.FileMode.Create));
                        }
                        catch
                        {
                            binWriter = null;
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\NewPlu.shr", 3);
                            return false;
                        }
                        foreach (string Nap in NapisyPLU)
                        {
                            ZapiszDoPlikuBinarnego(Nap, binWriter);
                        }
                        binWriter.Close();
                        NapisyPLU.Clear();

                        // Passing false suppresses the log window. A failed batch is reported, its
                        // rows are dropped without being recorded, and the loop continues with the
                        // next batch. On success each row is confirmed through
                        // ZapiszDaneZaprogramowanegoTowaru.
                        if (UruchomDriverSharp("/FNewPlu.shr/L/U1/CO/N/I1/T2000",false) == false)
                        {
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania towarow"),3);
                            NoweTowaryEAN.Clear();
                        }
                        else
                        {
                            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in NoweTowaryEAN)
                            {
                                ZapiszDaneZaprogramowanegoTowaru(TowaryRow);
                            }
                            NoweTowaryEAN.Clear();
                        }
                    }
                }

                // NoweTowary is emptied and reused to track the current batch during
                // reprogramming.
                NoweTowary.Clear();
                NapisyPLU.Clear();
                ProgramowanoMalo = 0;
                //Programowanie
                for (int t = 0; t < ZmieniliNazwe.Count; t++)
                {
                    // Records are built exactly as in the OLD path's PLU upload, but without
                    // comparing against the register.
                    Nazwa = NazwaSharp(ZmieniliNazwe[t].Nazwa, 16);
                    switch (OdczytanyPodTyp)
                    {   
                        
                        default:
                        case EnumPodTypSharp.ERA457PF:

                            Napis = "PLU" + ZmieniliNazwe[t].Numer.ToString().Trim().PadLeft(6, '0') + "," + ZmieniliNazwe[t].NumerGrupy.ToString().Trim() + ", 0,0,1,0,0,";
                            Napis = Napis + (ZmieniliNazwe[t].CzyCenaOtwarta ? "1," : "2,") + "0,0," + ZmieniliNazwe[t].CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11) + ",";
                            Napis = Napis + Nazwa + ",    0.000,     0.00,    0.000,";

                            break;

                        case EnumPodTypSharp.ERA457:

                            Napis = "PLU" + ZmieniliNazwe[t].Numer.ToString().Trim().PadLeft(6, '0') + "," + ZmieniliNazwe[t].NumerGrupy.ToString().Trim() + ", 0,0,1,0,0,";
                            Napis = Napis + (ZmieniliNazwe[t].CzyCenaOtwarta ? "1," : "2,") + "0,0," + ZmieniliNazwe[t].CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11) + ",";
                            Napis = Napis + Nazwa + ",    0.000,     0.00,    0.000,";

                            break;

                           
                    }
                    NapisyPLU.Add(Napis);
                    NoweTowary.Add(ZmieniliNazwe[t]);
                    ProgramowanoMalo++;

                    if (ProgramowanoMalo > MaxIlosc || t >= (ZmieniliNazwe.Count - 1))
                    {
                        ProgramowanoMalo = 0;
                        try
                        {
                            binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\NewPlu.shr", System.IO.FileMode.Create));
                        }
                        catch
                        {
                            binWriter = null;
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\NewPlu.shr", 3);
                            return false;
                        }
                        foreach (string Nap in NapisyPLU)
                        {
                            ZapiszDoPlikuBinarnego(Nap, binWriter);
                        }
                        binWriter.Close();
                        NapisyPLU.Clear();

                        // Batches are handled as in the deletion loop: a failed batch is reported
                        // and skipped, and a successful one has its rows confirmed.
                        if (UruchomDriverSharp("/FNewPlu.shr/L/CO/N/S2/I1/S2/T2000",false) == false)
                        {
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd programowania towarow"), 3);
                            NoweTowary.Clear();
                        }
                        else
                        {
                            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in NoweTowary)
                            {
                                ZapiszDaneZaprogramowanegoTowaru(TowaryRow);
                            }
                            NoweTowary.Clear();
                        }
                    }
                }
                ZmieniliNazwe.Clear();
                NapisyPLU.Clear();
                ProgramowanoMalo = 0;

                // Barcode records use the same layout as in the OLD path and go through NewPlu.shr
                // in batches, with NoweTowaryEAN tracking each batch. An item on both lists is
                // confirmed once per list.
                for (int t = 0; t < ZmieniliNazweEAN.Count; t++)
                {
                    Nazwa = NazwaSharp(ZmieniliNazweEAN[t].Nazwa, 16);
                    switch (OdczytanyPodTyp)
                    {
                        default:
                        case EnumPodTypSharp.ERA457PF:

                            Napis = "EAN" + (ZmieniliNazweEAN[t].KodPaskowy.Trim().Length == 8 ? "1" : "0") + "," + ZmieniliNazweEAN[t].KodPaskowy.Trim() + ",";
                            Napis = Napis + ZmieniliNazweEAN[t].NumerGrupy.ToString().Trim() + ", 0,1,0,0,0,111," + ZmieniliNazweEAN[t].CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11);
                            Napis = Napis + ",X" + Nazwa.Substring(0, 15) + ',';

                            break;

                        case EnumPodTypSharp.ERA457:

                            Napis = "EAN" + (ZmieniliNazweEAN[t].KodPaskowy.Trim().Length == 8 ? "1" : "0") + "," + ZmieniliNazweEAN[t].KodPaskowy.Trim() + ",";
                            Napis = Napis + ZmieniliNazweEAN[t].NumerGrupy.ToString().Trim() + ", 0,1,0,0,0,111," + ZmieniliNazweEAN[t].CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11);
                            Napis = Napis + ",X" + Nazwa.Substring(0, 15) + ',';

                            break;

                          
                    }
                    NapisyPLU.Add(Napis);
                    NoweTowaryEAN.Add(ZmieniliNazweEAN[t]);
                    ProgramowanoMalo++;

                    if (ProgramowanoMalo > MaxIlosc || t >= (ZmieniliNazweEAN.Count - 1))
                    {
                        ProgramowanoMalo = 0;
                        try
                        {
                            binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\NewPlu.shr", System.IO.FileMode.Create));
                        }
                        catch
                        {
                            binWriter = null;
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\NewPlu.shr", 3);
                            return false;
                        }
                        foreach (string Nap in NapisyPLU)
                        {
                            ZapiszDoPlikuBinarnego(Nap, binWriter);
                        }
                        binWriter.Close();
                        NapisyPLU.Clear();


                        if (UruchomDriverSharp("/FNewPlu.shr/L/CR/N/S2/I1/S2/T2000",false) == false)
                        {
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd usuwania towarow"), 3);
                            NoweTowaryEAN.Clear();
                        }
                        else
                        {
                            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in NoweTowaryEAN)
                            {
                                ZapiszDaneZaprogramowanegoTowaru(TowaryRow);
                            }
                            NoweTowaryEAN.Clear();
                        }
                    }
                }
                ZmieniliNazweEAN.Clear();

            }
            #endregion

            #region "OpakowaniaZwrotne"
            
            // Both paths reach the returnable packaging section. Packaging items with Numer below
            // 100 are written as BRE records with a two-digit number, so Numer 7 gives 'BRE07,'
            // followed by the 11-character price and fixed zero fields.
            ProgramowanoMalo = 0;
            try
            {
                binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\opak_zwr_457.shr", System.IO.FileMode.Create));
            }
            catch
            {
                binWriter = null;
            }
            if (binWriter == null)
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\opak_zwr_457.shr", 3);
                return false;
            }

            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in this.DaneProgramowania.Towary)
            {
                if (TowaryRow.CzyOpakowanie == true && TowaryRow.Numer < 100)
                {
                    // The OLD path sends all qualifying packaging, while the shop path sends only
                    // rows with a positive RodzajOperacji. Packaging rows are not confirmed
                    // through ZapiszDaneZaprogramowanegoTowaru.
                    if (CzyTypSklepowy == false || TowaryRow.RodzajOperacji > 0)
                    {
                        switch (OdczytanyPodTyp)
                        {
                            
                            default:
                            case EnumPodTypSharp.ERA457PF:

                                ProgramowanoMalo++;
                                Napis = "BRE" + TowaryRow.Numer.ToString().Trim().PadLeft(2, '0') + "," + TowaryRow.CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11);
                                Napis = Napis + ",      0.00,     0.000,      0.00,     0.000,";
                                break;

                            case EnumPodTypSharp.ERA457:

                                ProgramowanoMalo++;
                                Napis = "BRE" + TowaryRow.Numer.ToString().Trim().PadLeft(2, '0') + "," + TowaryRow.CenaSprzedazy.ToString().Replace(",", ".").PadLeft(11);
                                Napis = Napis + ",      0.00,     0.000,      0.00,     0.000,";
                                break;
                               
                        }
                        ZapiszDoPlikuBinarnego(Napis, binWriter);
                    }
                }
            }
            binWriter.Close();
            // The file is always created but is sent only when it holds records and
            // CzyMaKodyKreskowe is true.
            if (ProgramowanoMalo > 0 && CzyMaKodyKreskowe)
            {
                if (UruchomDriverSharp("/Fopak_zwr_457.shr/L/C7/S2/T2000/I" + ProgramowanoMalo.ToString().Trim(), true) == false)
                    return false;
            }

            #endregion

            #region "Klawisze"
          
            // Key assignment works on the register's own key table, which is dumped, edited in
            // memory and sent back whole.
            if (UruchomDriverSharp("/Fz_klawisze.shr/D/CH/T2000", true) == false)
            {
                return false;
            }
            SortedList<Int32, string> SLKlawisze = new SortedList<Int32, string>();
            try
            {
                srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_klawisze.shr", System.Text.Encoding.Default);
            }
            catch
            {
                srPlikTekst = null;
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_klawisze.shr", 3);
                return false;
            }


            string Wiersz2 = "";
            string Nr = "";
            string NapisDoKlawisza = "";
            // Lines whose characters 3 to 5 are digits are indexed by that number, and other lines
            // are ignored. A line shorter than 6 characters throws, and two lines with the same
            // number make SortedList.Add throw.
            while ((Napis = srPlikTekst.ReadLine()) != null)
            {
                Wiersz2 = Napis.Substring(3, 3);
                if (Narzedzia.lzstring.IsNumeric(Wiersz2))
                {
                    SLKlawisze.Add(Convert.ToInt32(Wiersz2), Napis);
                }
            }
            srPlikTekst.Close();

            Wiersz2 = "";
            ProgramowanoMalo = 0;
            // For every item with a key number, the matching key line is replaced. If several
            // items name the same key, the last one wins. Key numbers that do not appear in the
            // dump are collected into Nr.
            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow TowaryRow in this.DaneProgramowania.Towary.Rows)
            {
                if (TowaryRow.NumerKlawisza > 0)
                {
                    if (SLKlawisze.TryGetValue(TowaryRow.NumerKlawisza, out Wiersz2) == false)
                    {
                        Nr = Nr + " " + TowaryRow.NumerKlawisza.ToString().Trim();
                    }
                    else
                    {
                        ProgramowanoMalo++;
                        DaneWiersza = Wiersz2.Split(',');
                        // The new line is the old line's first column, the item number and a fixed
                        // 2. For example, item 345 assigned to key 12 turns the line indexed 12
                        // into its column 0 followed by ',345,2'.
                        NapisDoKlawisza = DaneWiersza[0] + "," + TowaryRow.Numer.ToString().Trim() + ",2";
                        SLKlawisze[TowaryRow.NumerKlawisza] = NapisDoKlawisza;
                    }
                }
            }
            // Missing keys are reported with level 1 and do not stop programming.
            if (Nr.Trim().Length > 0)
                WyslijKomunikat("Brak możliwości zaprogramowania klawiszy " + Nr, 1);
            if (ProgramowanoMalo > 0)
            {
                try
                {
                    binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Klawisze.shr", System.IO.FileMode.Create));
                }
                catch
                {
                    binWriter = null;
                }
                if (binWriter == null)
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Klawisze.shr", 3);
                    return false;
                }

                // All key lines are written back in ascending key number order, changed or not.
                // The file is uploaded only when at least one line changed.
                for (int t = 0; t < SLKlawisze.Count; t++)
                {
                    ZapiszDoPlikuBinarnego(SLKlawisze.Values[t], binWriter);
                }

                binWriter.Close();
                if (UruchomDriverSharp("/Fklawisze.shr/L/CH/T2000", true) == false)
                    return false;
            }
          
            #endregion

         
            #region "Kelnerzy"
           
            // Waiter names are also edited on the register's own table: it is dumped, and each
            // line with a matching waiter is rewritten with that waiter's name.
            if (UruchomDriverSharp("/Fz_kelner.shr/D/CT/S2/T2000", true) == false)
            {
                return false;
            }
            ProgramowanoMalo = 0;
            
            // If the waiter dump left no file, the counter stays 0 and nothing is sent.
            if (System.IO.File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\z_kelner.shr"))
            {
                try
                {
                    binWriter = new System.IO.BinaryWriter(new System.IO.FileStream(Environment.CurrentDirectory + KatalogDrivera + "\\Kelnerzy.shr", System.IO.FileMode.Create));
                }
                catch
                {
                    binWriter = null;
                }
                if (binWriter == null)
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\Kelnerzy.shr", 3);
                    return false;
                }

                try
                {
                    srPlikTekst = new System.IO.StreamReader(Environment.CurrentDirectory + KatalogDrivera + "\\z_kelner.shr", System.Text.Encoding.Default);
                }
                catch
                {
                    srPlikTekst = null;
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\z_kelner.shr", 3);
                    return false;
                }

                while ((Napis = srPlikTekst.ReadLine()) != null)
                {
                    DaneWiersza = Napis.Split(',');
                    // The register's waiter number comes from column 0 after its three-character
                    // prefix and is matched against NumerKlucza. The first match supplies the
                    // surname, encoded to 16 characters.
                    int NumerWKasie = Convert.ToInt32(DaneWiersza[0].Substring(3));
                    Napis = string.Empty;
                    foreach (Aplikacja.DataSety.DaneDoKas.KelnerzyRow KelnerzyRow in this.DaneProgramowania.Kelnerzy.Rows )
                    {
                        if (KelnerzyRow.NumerKlucza == NumerWKasie)
                        {
                            Napis = NazwaSharp(KelnerzyRow.Nazwisko, 16);
                            break;
                        }
                    }
                  
                    // Lines without a matching waiter are not written, so only matched waiters are
                    // sent. The rebuilt line keeps columns 0, 1 and 3 to 6 and puts the name in
                    // column 2. Anything after column 6 is dropped, and a line with fewer than 7
                    // columns throws.
                    if (Napis.Length > 0)
                    {
                        switch (OdczytanyPodTyp)
                        {
                            
                            default:
                            case EnumPodTypSharp.ERA457PF: 

                                Napis = DaneWiersza[0]+","+DaneWiersza[1]+","+Napis+","+DaneWiersza[3]+","+DaneWiersza[4]+","+DaneWiersza[5]+","+DaneWiersza[6] ;
                                
                                
                                
                                ZapiszDoPlikuBinarnego(Napis, binWriter);
                                ProgramowanoMalo++;

                                break;

                            case EnumPodTypSharp.ERA457:

                                Napis = DaneWiersza[0] + "," + DaneWiersza[1] + "," + Napis + "," + DaneWiersza[3] + "," + DaneWiersza[4] + "," + DaneWiersza[5] + "," + DaneWiersza[6];

                                ZapiszDoPlikuBinarnego(Napis, binWriter);
                                ProgramowanoMalo++;

                                break;

                              
                        }
                       
                        
                    }

                }
                srPlikTekst.Close();

                binWriter.Close();
            }
            // The count of rewritten lines is passed with /I; nothing is sent when no waiter
            // matched.
            if (ProgramowanoMalo > 0)
            {
                if (UruchomDriverSharp("/FKelnerzy.shr/L/CT/S2/I" + ProgramowanoMalo.ToString().Trim() + "/S2/T2000", true) == false)
                    return false;
            }
            #endregion
            // Reaching this line means every section that sent something succeeded, apart from
            // shop-path batches, whose failures were only reported.
            return true;
        }
    }
}
