/*
 * Defines the shared base for exporters that load accounting entries from SQL and write them to a
 * file. A caller first calls PobierzDane, which fills data kept on the instance, and then
 * ZapiszWyniki, which writes that data to the given path. The base owns one SqlPolaczenie and two
 * typed datasets. PobierzWynikiStandard and PobierzWynikiUproszczone refill those datasets from
 * SqlKomendy queries. The remaining helpers are used by derived classes: they clean text, write
 * bytes with a character mapping, build a file name from today's date and turn values into SQL
 * literal text.
 */
using System;
using System.Data;
using Narzedzia;
using SQLDostep;
using Kontrolki;

namespace ExportDoFK
{
    public abstract  class ExportFKAbstrakcyjna : IDisposable
    {
        /// <summary>
        /// Returns whether usable data was loaded; ZapiszWyniki writes what this call stored on the
        /// instance, so the order is load first, then save.
        /// </summary>
        public abstract bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr);
        public abstract bool ZapiszWyniki(string Sciezka);

        /// <summary>
        /// The connection handed to every SqlKomendy query in this hierarchy; Dispose releases it
        /// together with DaneStandardFK.
        /// </summary>
        protected SqlPolaczenie POlaczenie = new SqlPolaczenie();
        /// <summary>
        /// Filled only by PobierzWynikiStandard and read by derived writers such as ExportFKXML.
        /// </summary>
        protected DSExportFK DaneStandardFK = new DSExportFK();
        /// <summary>
        /// Filled only by PobierzWynikiUproszczone.
        /// </summary>
        protected DSExportFKUproszczony DaneUproszczoneFK = new DSExportFKUproszczony();

        public bool CzyZaznaczacJPK = false;

        /// <summary>
        /// Procedura usuwa wszystkie niedrukowalne znaki
        /// </summary>
        /// <param name="p_Nazwa"></param>
        /// <returns></returns>
        protected string NormalizujTekst(object p_Nazwa)
        {
            // String2String turns the object into a string first, so a database value can be
            // passed straight from a DataRow column.
            string Wychodzi = WalkaZNullami.String2String(p_Nazwa).Trim();
            Wychodzi = Wychodzi.Trim();

            string Zwracana = "";
            for (int i = 0; i < Wychodzi.Length; i++)
            {
                // Every character below a space, such as tab, CR or LF, becomes one space, so
                // "A\r\nB" turns into "A  B". This keeps each value on a single output line when
                // it is written as "key =value".
                if (Wychodzi[i] < ' ')
                {
                    Zwracana = Zwracana + " ";
                    continue;
                }

                Zwracana = Zwracana + Wychodzi[i];
            }

            return Zwracana;
        }

        /// <summary>
        /// Pobiera wyniki ze zwyk³ych ksiêgowañ
        /// </summary>
        /// <returns></returns>
        protected bool PobierzWynikiStandard(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie)
        {
            // Clearing and accepting changes first empties the dataset, so repeated loads replace
            // the earlier rows instead of adding to them.
            DaneStandardFK.Clear();
            DaneStandardFK.AcceptChanges();

            bool ZapisanoNowy = false;
            // The method returns false when the query gives no DataSet, when the DataSet has no
            // tables, or when Merge throws. True only means the first table was merged, and that
            // table may have no rows.
            DataSet OstatniDS = SQLDostep.SqlKomendy.PobranieDanychFKTypowe(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            if (OstatniDS != null)
            {
                if (OstatniDS.Tables.Count > 0)
                {
                    try
                    {
                        ZapisanoNowy = true;
                        DaneStandardFK.spFKPrzygotujDane.Merge(OstatniDS.Tables[0]);
                    }
                    catch
                    {
                        ZapisanoNowy = false;
                    }
                }

                // Only the rows merged into the typed table are kept, so the query's own DataSet
                // is disposed right away.
                OstatniDS.Dispose();
            }

            return ZapisanoNowy;
        }

        /// <summary>
        /// Pobiera wyniki z uproszczonych księgowań
        /// </summary>
        /// <returns></returns>
        protected bool PobierzWynikiUproszczone(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie)
        {
            DaneUproszczoneFK.Clear();
            DaneUproszczoneFK.AcceptChanges();

            bool ZapisanoNowy = false;
            // Works like PobierzWynikiStandard, but uses the simplified query and fills
            // DaneUproszczoneFK.
            DataSet OstatniDS = SQLDostep.SqlKomendy.PobranieDanychFKUproszczone(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            if (OstatniDS != null)
            {
                if (OstatniDS.Tables.Count > 0)
                {
                    try
                    {
                        ZapisanoNowy = true;
                        DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Merge(OstatniDS.Tables[0]);
                    }
                    catch
                    {
                        ZapisanoNowy = false;
                    }
                }

                OstatniDS.Dispose();
            }

            return ZapisanoNowy;
        }

        String strDaneOperatora = String.Empty;
        /// <summary>
        /// Ustalenie i pobranie danych operatora
        /// </summary>
        public String DaneOperatora { get { return strDaneOperatora; } set { strDaneOperatora = value; } }

        /// <summary>
        /// Procedura zapisuje w pliku BinarnyWriter tekst dostosowany do PC
        /// </summary>
        /// <param name="Tekst"></param>
        protected void ZapiszDoPlikuBinarnego(string Tekst, System.IO.BinaryWriter Plik)
        {
            // Each character becomes exactly one byte. For example, 'A' (65) is written as byte
            // 65.
            int Konw = 0;

            for (int i = 0; i < Tekst.Length; i++)
            {
                Konw = (int)Tekst[i];

                // A code point above 255 cannot fit in one byte, so it is looked up in the fixed
                // table below.
                if (Konw > 255)
                {
                    switch (Konw)
                    {
                        case 260:
                            Plik.Write((byte)165);
                            break;
                        case 261:
                            Plik.Write((byte)185);
                            break;
                        case 262:
                            Plik.Write((byte)198);
                            break;
                        case 263:
                            Plik.Write((byte)230);
                            break;
                        case 280:
                            Plik.Write((byte)202);
                            break;
                        case 281:
                            Plik.Write((byte)234);
                            break;
                        case 321:
                            Plik.Write((byte)163);
                            break;
                        case 322:
                            Plik.Write((byte)179);
                            break;
                        case 323:
                            Plik.Write((byte)209);
                            break;
                        case 324:
                            Plik.Write((byte)241);
                            break;
                        case 346:
                            Plik.Write((byte)140);
                            break;
                        case 347:
                            Plik.Write((byte)156);
                            break;
                        case 377:
                            Plik.Write((byte)143);
                            break;
                        case 378:
                            Plik.Write((byte)159);
                            break;
                        case 379:
                            Plik.Write((byte)175);
                            break;
                        case 380:
                            Plik.Write((byte)191);
                            break;
                        default:
                            // Any code point above 255 that is not in the table is written as byte
                            // 32, a space, so the output keeps one byte per character.
                            Plik.Write((byte)32);
                            break;
                    }
                }
                else
                {
                    Plik.Write((byte)Konw);
                }
            }

            // Each call ends its text with CR LF, so one call writes one line of the file.
            Plik.Write((byte)13);
            Plik.Write((byte)10);
        }

        /// <summary>
        /// Generuje pocz¹tek nazwy pliku wynikowego w zale¿noœci od bie¿¹cej daty
        /// </summary>
        /// <returns></returns>
        protected string NazwaPlikuExportuZDaty()
        {
            string Wychodzi = "ZALTAREN";
            DateTime Teraz = DateTime.Now;

            // The date parts are not zero-padded. For year Y, month 3 and day 7 the name ends in
            // "Y_3_7", so names of different lengths can sort out of calendar order.
            Wychodzi = Wychodzi + Teraz.Year.ToString().Trim() + "_" + Teraz.Month.ToString().Trim() + "_" + Teraz.Day.ToString().Trim();

            return Wychodzi;
        }

        /// <summary>
        /// IDispose
        /// </summary>
        public void Dispose()
        {
            // Releases the standard dataset and the SQL connection.
            DaneStandardFK.Dispose();
            POlaczenie.Dispose();
        }

        /// <summary>
        /// Konwersja obiektów na format tekstowy w postaci odpowiedniej dla SQL
        /// </summary>
        /// <param name="Weszlo"></param>
        /// <returns></returns>
        public string KonwersjaDoTekstu(object Weszlo)
        {
            // The branch is picked by the runtime type name. A database null (DBNull) and any type
            // not matched below both give the text "null".
            string Nazwa = Weszlo.GetType().Name;

            if (Nazwa != "DBNull")
            {
                if (Nazwa == "DateTime")
                {
                    // The "u" format gives "yyyy-MM-dd HH:mm:ssZ". Taking the first 19 characters
                    // drops the trailing Z, and the result is wrapped in single quotes.
                    return "'" + Convert.ToDateTime(Weszlo).ToString("u").Substring(0, 19) + "'";
                }
                else
                {
                    if (Nazwa == "Int16")
                    {
                        return Convert.ToInt16(Weszlo).ToString().Trim();
                    }
                    else
                    {
                        if (Nazwa == "Int32")
                        {
                            return Convert.ToInt32(Weszlo).ToString().Trim();
                        }
                        else
                        {
                            if (Nazwa == "Int64")
                            {
                                return Convert.ToInt64(Weszlo).ToString().Trim();
                            }
                            else
                            {
                                if (Nazwa == "Byte")
                                {
                                    return Convert.ToByte(Weszlo).ToString().Trim();
                                }
                                else
                                {
                                    // Strings come back as they are, with no quotes around them.
                                    if (Weszlo.GetType() == typeof(string))
                                    {
                                        string Do_przodu = WalkaZNullami.String2String(Weszlo);

                                        return Do_przodu;
                                    }
                                    else
                                    {
                                        if (Nazwa == "Boolean")
                                        {
                                            // Booleans become "0" or "1".
                                            if (Convert.ToBoolean(Weszlo) == false)
                                            {
                                                return "0";
                                            }

                                            return "1";
                                        }
                                        else
                                        {
                                            if (Nazwa == "Decimal")
                                            {
                                                // ToString uses the current culture, so a decimal
                                                // comma is swapped for a point. For example, "12,50"
                                                // becomes "12.50".
                                                return Convert.ToDecimal(Weszlo).ToString().Trim().Replace(',', '.');
                                            }
                                            else
                                            {
                                                return "null";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return "null";
        }
    }
}
