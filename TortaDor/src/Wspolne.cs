/*
 * Static helpers for a Windows Forms tool: the folders it uses under the common application data
 * directory, a set of flags read from an ini file next to the executable, and translation of
 * source strings through a per-language XML table. Napis loads that table lazily for the current
 * language while holding a one-slot semaphore. It hides bracketed variables before the lookup and
 * puts them back afterwards. DBStoredObject holds the name, kind and SQL text of a stored database
 * object. Its _Text getter sends dbo.fnNAPIS string literals through Napis and then applies the
 * rules registered for Decimal3Convert, and the script, CREATE and ALTER outputs are built from
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Text.RegularExpressions;

namespace TortaDor
{
    /// <summary>
    /// Only static members are used, so the folder paths, flags and translation table are cached
    /// once per process and shared by every caller.
    /// </summary>
    public class Wspolne
    {
        /// <summary>
        /// Name of the subfolder that DaneAplikacji creates under the common application data
        /// directory.
        /// </summary>
        public static string NAZWAPODKATALOGU
        {
            get { return "ZALTAREN"; }
        }

        /// <summary>
        /// Set once, when the type is loaded, to the user's Personal (documents) folder.
        /// </summary>
        public static string DomyslnaSciezkaDoPlikow = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        //-------------------------------------------------------------------------
        private static string m_strDaneAplikacji = "";
        /// <summary>
        /// Resolves &lt;CommonApplicationData&gt;\ZALTAREN on first use and creates the folder if
        /// it is missing. A successful result is cached, and LogFolder, _Jezyk and UstalNazwePliku
        /// all build on it.
        /// </summary>
        public static string DaneAplikacji
        {
            get
            {
                if (m_strDaneAplikacji.Length == 0)
                {
                    if (!Directory.Exists(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU)))
                    {
                        try
                        {
                            Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            // The cache stays empty on failure, so each later read tries to create
                            // the folder again and may show the message again.
                            return "";
                        }
                    }

                    m_strDaneAplikacji = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU);
                }
                return m_strDaneAplikacji;
            }
        }

        //-------------------------------------------------------------------------
        private static string m_strStartupPath = string.Empty;
        /// <summary>
        /// Read once from Application.StartupPath. Semafory.ini, CzytajNapisy.sem and NapisyCI.sem
        /// are all looked up in this folder.
        /// </summary>
        public static string StartupPath
        {
            get
            {
                if (m_strStartupPath == string.Empty)
                {
                    m_strStartupPath = Application.StartupPath;
                }
                return m_strStartupPath;
            }
        }

        //-------------------------------------------------------------------------
        private static string m_strLogFolder = string.Empty;
        /// <summary>
        /// The dbLog subfolder of DaneAplikacji, created on first use. If creation fails it returns
        /// "" and caches nothing, so the next read retries. If DaneAplikacji itself is "",
        /// Path.Combine gives the relative path "dbLog".
        /// </summary>
        public static string LogFolder
        {
            get
            {
                if (m_strLogFolder.Length == 0)
                {
                    if (!Directory.Exists(Path.Combine(DaneAplikacji, "dbLog")))
                    {
                        try
                        {
                            Directory.CreateDirectory(Path.Combine(DaneAplikacji, "dbLog"));
                        }
                        catch
                        {
                            return "";
                        }
                    }

                    m_strLogFolder = Path.Combine(DaneAplikacji, "dbLog");
                    return m_strLogFolder;
                }
                else
                    return m_strLogFolder;
            }
        }

        //-------------------------------------------------------------------------
        private static Dictionary<string, string> m_lista = new Dictionary<string, string>();
        /// <summary>
        /// Last write time of Semafory.ini when it was last parsed. MinValue makes the first call
        /// parse the file.
        /// </summary>
        private static DateTime m_dtOstatniZapis = DateTime.MinValue;

        /// <summary>
        /// Returns whether the name, upper-cased and trimmed, is a key in Semafory.ini. The file is
        /// parsed again only when its last write time changes. If the file is missing, the list
        /// from the last parse is still used. Values are stored but only the keys matter here.
        /// </summary>
        public static bool _CzySemafor(string p_strNazwa)
        {
            if (File.Exists(Path.Combine(StartupPath, "Semafory.ini")))
            {
                FileInfo fi = new FileInfo(Path.Combine(StartupPath, "Semafory.ini"));
                if (fi.LastWriteTime != m_dtOstatniZapis)
                {
                    m_lista.Clear();
                    string[] linie = File.ReadAllLines(fi.FullName);
                    for (int i = 0; i < linie.Length; i++)
                    {
                        // przytnij białe znaki (ze spacji)
                        string varName = linie[i].ToUpper().Trim();

                        // Blank lines are skipped. A line without '=' becomes a key with an empty
                        // value.
                        if (varName.Length == 0)
                        {
                            continue;
                        }

                        string varVal = string.Empty;

                        // varNam='varVal'
                        if (linie[i].Contains("="))
                        {
                            // Example: "Debug = tak" gives key "DEBUG" and value "tak". Only the
                            // first two parts are used, so "A=b=c" gives value "b".
                            string[] varNameVal = linie[i].Split(new char[] { '=' });
                            varName = varNameVal[0].ToUpper().Trim();
                            if (varName.Length == 0)
                            {
                                continue;
                            }
                            varVal = varNameVal[1].Trim();
                        }

                        if (m_lista.ContainsKey(varName))
                        {
                            // The first value of a duplicate key is kept, and the message appears
                            // again on every reparse of the same file.
                            MessageBox.Show("Duplicate semafor: " + varName);
                        }
                        else
                        {
                            m_lista.Add(varName, varVal);
                        }
                    }
                    // The time is stored only after the whole file is parsed, so a later change to
                    // the file causes a new parse.
                    m_dtOstatniZapis = fi.LastWriteTime;
                }
            }
            return m_lista.ContainsKey(p_strNazwa.ToUpper().Trim());
        }

        //-------------------------------------------------------------------------
        private static Semaphore m_semafor = new Semaphore(1, 1);
        /// <summary>
        /// Translation table. Column x holds the source text and is the primary key, y holds the
        /// translation, and id and v are extra columns loaded from the file.
        /// </summary>
        public static DataSet m_dsNapisy = null;
        private static bool m_bCzySprawdzalCzyCzytacNapisy = false;
        /// <summary>
        /// Whether translation is on. It is decided once, by the presence of CzytajNapisy.sem.
        /// </summary>
        private static bool m_bCzyCzytacNapisy = false;
        /// <summary>
        /// Language of the last file loaded by Napis. When it differs from _Jezyk, the file is
        /// loaded again.
        /// </summary>
        private static string m_strJezykOdczytany = "";
        private static string m_strJezyk = "";

        /// <summary>
        /// The file check runs only on the first read. Creating or deleting CzytajNapisy.sem later
        /// has no effect until the process restarts.
        /// </summary>
        public static bool _CzyCzytacNapisy
        {
            get
            {
                if (!m_bCzySprawdzalCzyCzytacNapisy)
                {
                    if (File.Exists(Path.Combine(StartupPath, "CzytajNapisy.sem")))
                    {
                        m_bCzyCzytacNapisy = true;
                    }
                    m_bCzySprawdzalCzyCzytacNapisy = true;
                }
                return m_bCzyCzytacNapisy;
            }
        }

        /// <summary>
        /// If no language is set, DaneAplikacji is searched for files matching ??txt.xml. With
        /// exactly one match, its first two characters are used (for example "ENtxt.xml" gives
        /// "EN"); otherwise "PL" is used. Setting "" makes the next read detect the language again,
        /// and any change makes Napis load the file again.
        /// </summary>
        public static string _Jezyk
        {
            get
            {
                if (m_strJezyk.Length == 0)
                {
                    string[] arPliki = Directory.GetFiles(DaneAplikacji, "??txt.xml");
                    if (arPliki.Length == 1)
                    {
                        m_strJezyk = Path.GetFileName(arPliki[0]).Substring(0, 2);
                    }
                    else
                        m_strJezyk = "PL";

                    return m_strJezyk;
                }
                else
                    return m_strJezyk;
            }
            set { m_strJezyk = value; }
        }

        /// <summary>
        /// Example: language "EN" gives &lt;DaneAplikacji&gt;\ENtxt.xml.
        /// </summary>
        public static string UstalNazwePliku()
        {
            return (Path.Combine(DaneAplikacji, _Jezyk + "txt.xml"));
        }

        /// <summary>
        /// Replaces the whole data set with one table named after the current language. Tables of
        /// other languages are therefore dropped. Lookups are case-sensitive unless NapisyCI.sem
        /// exists in the startup folder.
        /// </summary>
        private static void UtworzDataSet()
        {
            m_dsNapisy = new DataSet();
            m_dsNapisy.Locale = new System.Globalization.CultureInfo("pl-PL", true);
            m_dsNapisy.Tables.Add(_Jezyk);
            if (!File.Exists(Path.Combine(StartupPath, "NapisyCI.sem")))
            {
                m_dsNapisy.Tables[0].CaseSensitive = true;
            }
            DataColumn myDataColumn;
            myDataColumn = new DataColumn("x", Type.GetType("System.String"));
            m_dsNapisy.Tables[_Jezyk].Columns.Add(myDataColumn);
            DataColumn myDataColumn2;
            myDataColumn2 = new DataColumn("y", Type.GetType("System.String"));
            m_dsNapisy.Tables[_Jezyk].Columns.Add(myDataColumn2);
            DataColumn myDataColumn3;
            myDataColumn3 = new DataColumn("id", Type.GetType("System.Int32"));
            m_dsNapisy.Tables[_Jezyk].Columns.Add(myDataColumn3);
            DataColumn myDataColumn4;
            myDataColumn4 = new DataColumn("v", Type.GetType("System.Boolean"));
            m_dsNapisy.Tables[_Jezyk].Columns.Add(myDataColumn4);
            DataColumn[] myPrimaryKeyColumns = new DataColumn[1];
            myPrimaryKeyColumns[0] = myDataColumn;
            // Rows.Find in Napis depends on x being the primary key.
            m_dsNapisy.Tables[_Jezyk].PrimaryKey = myPrimaryKeyColumns;
        }

        /// <summary>
        /// Makes sure a table exists for the current language, then reads that language's XML file
        /// into the data set. Returns true on success.
        /// </summary>
        public static bool OdczytajPlikNapisow()
        {
            if (m_dsNapisy == null || !m_dsNapisy.Tables.Contains(_Jezyk))
                UtworzDataSet();

            try
            {
                // ReadXml merges into the table of the current language; a new data set is created
                // when the language has no table yet.
                m_dsNapisy.ReadXml(UstalNazwePliku());
            }
            catch
            {
                // Any exception, including a missing file, shows this message and returns false.
                MessageBox.Show("File: \n\n" + UstalNazwePliku() + "\n\nis damaged.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// podać napis w języku polskim, jako {Napis([Przykladowy ciag znakow])} jeśli chcemy zaznaczyc ze wewnatrz napisu nie ma byc tłumaczone, natomiast zmienne tl;umaczone tak samo jak napisy
        /// </summary>
        /// <param name="p_strNapis"></param>
        /// <returns></returns>
        public static string Napis(string p_strNapis)
        {
            // With translation off, the text is returned exactly as given, brackets included.
            if (!_CzyCzytacNapisy)
            {
                return p_strNapis;
            }

            // From here, every return releases the semaphore first.
            m_semafor.WaitOne();

            // On a failed load m_strJezykOdczytany is left unchanged, so the next call tries the
            // file again.
            if (m_strJezykOdczytany != _Jezyk)
            {
                if (!OdczytajPlikNapisow())
                {
                    m_semafor.Release();
                    return p_strNapis;
                }
                m_strJezykOdczytany = _Jezyk;
            }

            // ------------------->
            // zabezpieczenie zmiennej - zabezpieczenie przed tłumaczeniem zmiennej reprezentowanej jako [txk]

            List<string> lstZmienne = new List<string>();

            // Each bracketed part is masked by its index before the lookup. Example: "Plik [a.txt]
            // i [b]" becomes the key "Plik [0] i [1]", and lstZmienne becomes {"a.txt", "b"}.
            if (p_strNapis.Contains("["))
            {
                bool bBylaZmienna = false;
                string strZmienna = string.Empty;
                string strWartosczyzm = string.Empty;

                for (int i = 0; i < p_strNapis.Length; i++)
                {
                    string znak = p_strNapis.Substring(i, 1);
                    if (znak == "[")
                    {
                        bBylaZmienna = true;
                    }
                    else if (znak == "]")
                    {
                        bBylaZmienna = false;
                        lstZmienne.Add(strZmienna);
                        strZmienna = string.Empty;
                        // The closing bracket is written as the index followed by "]", after the
                        // "[" already written, so the key contains "[n]".
                        znak = (lstZmienne.Count - 1).ToString() + "]";
                    }

                    if (!bBylaZmienna || znak == "[")
                    {
                        strWartosczyzm = strWartosczyzm + znak;
                    }
                    else
                    {// czytamy zmienna
                        strZmienna = strZmienna + znak;
                    }
                }
                p_strNapis = strWartosczyzm;
            }

            string strTlumacz = string.Empty;
            // Exact match on column x. If there is no row or y is empty, the masked key itself is
            // used, and restoring the variables turns "Plik [0]" into "Plik a.txt", without the
            // brackets.
            DataRow drNapis = m_dsNapisy.Tables[_Jezyk].Rows.Find(p_strNapis);
            if (drNapis == null)
            {
                strTlumacz = p_strNapis;
            }
            else if (drNapis["y"].ToString().Length < 1)
            {
                strTlumacz = p_strNapis;
            }
            else
            {
                strTlumacz = drNapis["y"].ToString();
            }

            // -------------
            // przywracanie zmiennej - jeśli w tłumaczonym napisie umieszczono ściąg znaków reprezentujący wartosc w oryginalnym

            if (lstZmienne.Count > 0)
            {
                string strWyjsciowy1 = string.Empty;
                bool bBylaZmienna = false;
                string strZmienna = string.Empty;

                // Each "[n]" in the translation is replaced by the nth variable, so a translation
                // may reorder them. For example, the translation "[1] z [0]" gives "b z a.txt".
                for (int i = 0; i < strTlumacz.Length; i++)
                {
                    string znak = strTlumacz.Substring(i, 1);
                    if (znak == "[")
                    {
                        bBylaZmienna = true;
                    }
                    else if (znak == "]" && bBylaZmienna)
                    {
                        bBylaZmienna = false;
                        // A bracketed part of the translation that is a valid index into the
                        // variables is replaced; anything else is kept as written.
                        int iZmienna;
                        if (int.TryParse(strZmienna, out iZmienna) && iZmienna >= 0 && iZmienna < lstZmienne.Count)
                            strWyjsciowy1 = strWyjsciowy1 + lstZmienne[iZmienna];
                        else
                            strWyjsciowy1 = strWyjsciowy1 + "[" + strZmienna + "]";
                        strZmienna = string.Empty;
                    }
                    else if (bBylaZmienna)
                    {
                        strZmienna = strZmienna + znak;
                    }
                    else
                    {
                        strWyjsciowy1 = strWyjsciowy1 + znak;
                    }
                }
                strTlumacz = strWyjsciowy1;
            }

            // The lock is released only after the restore step, because that step uses the
            // language state and results read under it.
            m_semafor.Release();
            return strTlumacz;
        }
    }

    /// <summary>
    /// Maps the short type codes of SQL Server objects (FN scalar function, IF inline table
    /// function, P procedure, TF table function, TR trigger, V view) to the enum and to source
    /// folders.
    /// </summary>
    public static class DBStoredObjectTypesHelper
    {
        /// <summary>
        /// Matching ignores case and surrounding spaces, so " p " gives P. NONE is never returned,
        /// and an unknown code throws.
        /// </summary>
        public static DBStoredObjectTypes GetTypByString(string p_str)
        {
            p_str = p_str.ToUpper().Trim();

            if (p_str == "FN")
                return DBStoredObjectTypes.FN;

            if (p_str == "IF")
                return DBStoredObjectTypes.IF;

            if (p_str == "P")
                return DBStoredObjectTypes.P;

            if (p_str == "TF")
                return DBStoredObjectTypes.TF;

            if (p_str == "TR")
                return DBStoredObjectTypes.TR;

            if (p_str == "V")
                return DBStoredObjectTypes.V;

            throw new Exception("Unknown object type: " + p_str);
        }

        /// <summary>
        /// Returns a relative folder for each kind. IF and TF share FunctionsT, V uses Widoki, and
        /// NONE throws. The top folders match the namespaces chosen in GetCSScript.
        /// </summary>
        public static string GetPathByObjectType(DBStoredObjectTypes p_obj)
        {
            if (p_obj == DBStoredObjectTypes.FN)
                return @"..\S4HdbFunctions\FunctionsS\";

            if (p_obj == DBStoredObjectTypes.IF)
                return @"..\S4HdbFunctions\FunctionsT\";

            if (p_obj == DBStoredObjectTypes.P)
                return @"..\S4HdbProcedures\Procedures\";

            if (p_obj == DBStoredObjectTypes.TF)
                return @"..\S4HdbFunctions\FunctionsT\";

            if (p_obj == DBStoredObjectTypes.TR)
                return @"..\LorroVia\Triggers\";

            if (p_obj == DBStoredObjectTypes.V)
                return @"Widoki\";

            throw new Exception("Unknown object type: " + p_obj.ToString());
        }
    }

    /// <summary>
    /// One stored object: its name, kind and raw SQL text. The text is translated and converted
    /// each time it is read through _Text.
    /// </summary>
    public class DBStoredObject
    {
        private string m_strName = string.Empty;
        private DBStoredObjectTypes m_typ = DBStoredObjectTypes.NONE;
        private string m_strText = string.Empty;

        /// <summary>
        /// Conversion rules shared by all instances, from pattern to replacement. Decimal3Convert
        /// treats each key by its content: it contains "round", it contains "&lt;R", or it is any
        /// other pattern.
        /// </summary>
        private static Dictionary<string, string> m_dictStrConv = new Dictionary<string, string>();

        /// <summary>
        /// The first registration of a key wins, and later ones with the same key are ignored.
        /// </summary>
        public static void ConversionAdd(string p_strIn, string p_strOut)
        {
            if (!m_dictStrConv.ContainsKey(p_strIn))
                m_dictStrConv.Add(p_strIn, p_strOut);
        }

        public string _Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public DBStoredObjectTypes _Typ
        {
            get { return m_typ; }
            set { m_typ = value; }
        }

        /// <summary>
        /// The setter stores the raw text. The getter builds a new result on every read, so it
        /// depends on the current language and on the rules registered so far.
        /// </summary>
        public string _Text
        {
            // Translation of function calls which return strings (checking only function name NAPIS i.e. dbo.fnNAPIS
            get
            {
                string strWyjsciowy = string.Empty;
                if (Wspolne._CzyCzytacNapisy)
                {
                    string strWejsciowy1 = string.Empty;
                    // The text is split at each name match, ignoring case. When any match exists,
                    // the pieces are joined back with the spelling "dbo.fnNapis".
                    string[] fragmenty = Regex.Split(m_strText, "dbo.fnNAPIS", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (fragmenty.Length > 1)
                    {
                        for (int i = 0; i < fragmenty.Length; i++)
                        {
                            if (i == 0)
                                strWejsciowy1 = fragmenty[i];
                            else if (fragmenty[i].Trim().Substring(0, 1) != "(")
                            {
                                strWejsciowy1 = string.Format("{0}dbo.fnNapis{1}", strWejsciowy1, fragmenty[i]);
                            }
                            else
                            {//$1 NAPIS ( '
                                // Splitting at the first quoted literal (its quotes doubled
                                // inside) gives the text before it, the literal, and the rest.
                                // Example: " ('Zapisz', 1)" gives " (", "Zapisz" and ", 1)". An
                                // empty literal '' does not match, so the call is kept as is.
                                string[] poNazwie = new Regex("(?<=^[^']*)'((?:[^']|'')+)'").Split(fragmenty[i], 2);
                                if (poNazwie.Length != 3)
                                {
                                    strWejsciowy1 = string.Format("{0}dbo.fnNapis{1}", strWejsciowy1, fragmenty[i]);
                                }
                                else
                                {
                                    // Only the first quoted literal is translated, and any text
                                    // between the name and the opening quote is replaced by "(".
                                    // The literal is looked up with its doubled quotes undone, and
                                    // the quotes of the translation are doubled again.
                                    strWejsciowy1 = string.Format("{0}dbo.fnNapis('{1}'{2}", strWejsciowy1, Wspolne.Napis(poNazwie[1].Replace("''", "'")).Replace("'", "''"), poNazwie[2]);
                                }
                            }
                        }
                        strWyjsciowy = strWejsciowy1;
                    }
                    else
                    {
                        strWyjsciowy = m_strText;
                    }
                }
                else
                {
                    strWyjsciowy = m_strText;
                }

                // The conversion rules run whether or not translation is on.
                strWyjsciowy = Decimal3Convert(strWyjsciowy);

                return strWyjsciowy;
            }
            set { m_strText = value; }
        }

        /// <summary>
        /// Applies every rule in the dictionary's enumeration order to the running text, so each
        /// rule sees the output of the ones before it. With no rules, the input is returned.
        /// </summary>
        public static string Decimal3Convert(string p_strIn)
        {
            string strWyjsciowy = p_strIn;
            if (m_dictStrConv.Count > 0)
            {
                foreach (KeyValuePair<string, string> s in m_dictStrConv)
                {
                    try
                    {
                        // Removing "round" from the key and the value gives strIn and strOut. If
                        // the last argument of a round(...) call, trimmed, equals strIn, it is
                        // replaced by strOut. Example: key "round1", value "round2": in "round(a,
                        // 1)" the argument " 1" trims to "1", so the text becomes "round(a, 2)".
                        if (s.Key.Contains("round"))
                        {
                            string strIn = s.Key.Replace("round", "");
                            string strOut = s.Value.Replace("round", "");

                            // zamiana 
                            //        : round(X , Y ,Z) -> round(X , Y)
                            string[] strTab = Regex.Split(strWyjsciowy, "round", System.Text.RegularExpressions.RegexOptions.IgnoreCase
                                | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                            if (strTab.Length > 1)
                            {
                                int poz = 0;
                                for (int i = 1; i < strTab.Length; i++)
                                {
                                    // The split pieces exclude the five letters of "round", so
                                    // five are added for each earlier match. Example: for
                                    // "round(a,1)+round(b,1)" the pieces are "", "(a,1)+" and
                                    // "(b,1)", and i=2 gives poz=0+6+5=11, the start of the second
                                    // "round".
                                    poz += strTab[i - 1].Length + (i > 1 ? 5 : 0);
                                    int startBracket = strWyjsciowy.IndexOf('(', poz);
                                    int ilNawiasow = 1;
                                    // Parentheses are counted from the first "(" at or after poz,
                                    // and the loop stops at the ")" that brings the count to zero.
                                    for (int j = startBracket + 1; j < strWyjsciowy.Length; j++)
                                    {
                                        if (strWyjsciowy[j] == '(')
                                        {
                                            ilNawiasow++;
                                        }
                                        else if (strWyjsciowy[j] == ')')
                                        {
                                            ilNawiasow--;
                                        }

                                        if (ilNawiasow == 0)
                                        {
                                            // The scan goes back from the closing ")" and stops at
                                            // the nearest comma, so only the last argument is
                                            // compared.
                                            for (int k = j; k > 0; k--)
                                            {
                                                if (strWyjsciowy[k] == ',')
                                                {
                                                    if (strWyjsciowy.Substring(k + 1, j - k - 1).Trim() == strIn)
                                                    {
                                                        strWyjsciowy = strWyjsciowy.Substring(0, k + 1) + strWyjsciowy.Substring(k + 1, j - k - 1).Replace(strIn, strOut) + strWyjsciowy.Substring(j);
                                                    }
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                        else if (s.Key.Contains("<R"))
                        {
                            // skracanie 
                            //        : (cast( round([xixWartoscMC3],2)  as decimal(8,2)))
                            //        : do round([xixWartoscMC3],2)  
                            string[] strTab = Regex.Split(strWyjsciowy, s.Key, System.Text.RegularExpressions.RegexOptions.IgnoreCase
                                | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                            if (strTab.Length > 1)
                            {
                                strWyjsciowy = strTab[0];
                                for (int i = 1; i < strTab.Length; i++)
                                {
                                    string[] strOstTab = Regex.Split(strTab[i], s.Value, System.Text.RegularExpressions.RegexOptions.IgnoreCase
                                        | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                                    strWyjsciowy = strWyjsciowy + strOstTab[0].Substring(strOstTab[0].LastIndexOf("/*") + 2) + strOstTab[1];
                                }
                            }
                        }
                        else
                        {
                            // Other keys are plain regular-expression replacements that ignore
                            // case and unescaped whitespace in the pattern. The split only checks
                            // that there is a match.
                            string[] strTab = Regex.Split(strWyjsciowy, s.Key, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                            if (strTab.Length > 1)
                            {
                                strWyjsciowy = Regex.Replace(strWyjsciowy, s.Key, s.Value, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in any rule goes to the caller, and no later rules are applied.
                        throw ex;
                    }
                }
            }
            return strWyjsciowy;
        }

        /// <summary>
        /// Builds C# source for a class named after the object, with a static CreateStoredObject
        /// that rebuilds it. m_strText is used directly, so translation and conversion happen only
        /// when the rebuilt object's _Text is read. The name is inserted as is, both as the class
        /// name and as a string.
        /// </summary>
        public string GetCSScript()
        {
            string strWyjsciowy = string.Empty;
            strWyjsciowy +=
"\r\n" +
"using System;\r\n" +
"using System.Collections.Generic;\r\n" +
"using System.Linq;\r\n" +
"using System.Text;\r\n" +
"using System.Data.SqlClient;\r\n" +
"using System.Data;\r\n" +
"using System.IO;\r\n" +
"using TortaDor;\r\n" +
"\r\n" +
"namespace ";
            // Each namespace matches its type's folder in GetPathByObjectType. V and NONE fall to
            // "S4Hdb".
            switch (m_typ)
            {
                case DBStoredObjectTypes.TR:
                    strWyjsciowy += "LorroVia";
                    break;
                case DBStoredObjectTypes.P:
                    strWyjsciowy += "S4HdbProcedures";
                    break;
                case DBStoredObjectTypes.FN:
                case DBStoredObjectTypes.IF:
                case DBStoredObjectTypes.TF:
                    strWyjsciowy += "S4HdbFunctions";
                    break;
                default:
                    strWyjsciowy += "S4Hdb";
                    break;
            }
            strWyjsciowy += "\r\n" +
"{\r\n" +
"    public class ";
            strWyjsciowy += this._Name;
            strWyjsciowy += "\r\n" +
"    {\r\n" +
"        public static DBStoredObject CreateStoredObject()\r\n" +
"        {\r\n" +
"            DBStoredObject dbObj = new DBStoredObject();\r\n" +
"            \r\n" +
"            dbObj._Name = ";
            strWyjsciowy += "\"" + m_strName + "\";\r\n";
            strWyjsciowy += "\r\n";
            strWyjsciowy += "            dbObj._Typ = DBStoredObjectTypes." + m_typ.ToString() + ";\r\n";
            strWyjsciowy += "\r\n";
            // The text goes into a verbatim literal, so each double quote in it is doubled.
            strWyjsciowy += "            dbObj._Text = @\"" + m_strText.Replace("\"", "\"\"") + "\";\r\n";
            strWyjsciowy += "\r\n" +
"            return (dbObj);\r\n" +
"        }\r\n" +
"    }\r\n" +
"}\r\n";

            return strWyjsciowy;
        }

        /// <summary>
        /// The CREATE form is the stored text with translation and conversion applied.
        /// </summary>
        public string GetCreateSQL()
        {
            return this._Text;
        }

        /// <summary>
        /// Keeps the leading "--" comment lines and turns the first CREATE after them into ALTER,
        /// dropping anything else in front of it. Example: "-- opis\r\nCREATE PROCEDURE p" gives
        /// startAt 7, the match at 9, and the result "-- opis\r\nALTER PROCEDURE p".
        /// </summary>
        public string GetAlterSQL()
        {
            string strWyjsciowy = this._Text;

            // Lines are split only at CRLF and CR. Blank lines are removed, so they neither end
            // the comment header nor are copied into it.
            string[] liniekom = strWyjsciowy.Split(new string[] { "\r\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            int startAt = 0;
            string strNowe = string.Empty;
            for (int i = 0; i < liniekom.Length; i++)
            {
                if (liniekom[i].Trim().IndexOf("--") != 0)
                    break;
                startAt += liniekom[i].Length;
                strNowe = strNowe + liniekom[i] + "\r\n";
            }

            // Upper-casing makes the search ignore case. Adding 6 to the match skips the word
            // CREATE.
            int iPozCreate = strWyjsciowy.ToUpper().IndexOf("CREATE", startAt);

            strWyjsciowy = strNowe + "ALTER" + strWyjsciowy.Substring(iPozCreate + 6);

            return strWyjsciowy;
        }
    }

    /// <summary>
    /// NONE is the kind of a new DBStoredObject. GetTypByString never returns it, and
    /// GetPathByObjectType throws on it.
    /// </summary>
    public enum DBStoredObjectTypes
    {
        NONE = 0,
        FN = 1,
        IF = 2,
        P = 3,
        TF = 4,
        TR = 5,
        V = 6
    }
}
