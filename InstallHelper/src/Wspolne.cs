/*
 * Shared static helpers: lazily cached paths (the common application-data S4H folder, its DebugLog
 * subfolder and the startup folder), switches read from marker files in the startup folder,
 * language detection, and the string translation used across the program. Napis loads the XML
 * strings file of the current language into a dataset whose table is keyed by source text, swaps
 * bracketed variables for numbered placeholders before the lookup and puts them back afterwards. A
 * one-slot semaphore makes loading and lookup run one thread at a time; cached values live in
 * static fields where an empty string means not yet computed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Data;


namespace InstallHelper
{
	public class Wspolne
	{
        /// <summary>
        /// Domyślna ścieżka do plików, gdzie można walić pliki tymczasowe itp. rzeczy.
        /// Dobierana wg możliwości użytkownika które zostaną uznane jako właściwe dla danego systemu operacyjnego 
        /// </summary>
        public static string DomyslnaSciezkaDoPlikow = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public static string NAZWAPODKATALOGU { get { return "S4H"; } }

		private static string Lokalny = "";
		
		public static string LokalnyKatalog
		{
			get
			{
				// Computed from the current directory on first read; later changes of the current
				// directory do not affect it.
				if (Lokalny.Length == 0)
				{
					// Turns the path into a single token, e.g. "C:\Program Files" becomes
					// "C__PROGRAM_FILES" (and "/opt/S4H" "_OPT_S4H").
					Lokalny = Environment.CurrentDirectory.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('%', '_').Replace(' ','_').Replace('.', '_').Trim().ToUpper() ;
				}
				return Lokalny;
			}
		}

        private static string m_strDaneAplikacji = "";
        public static string DaneAplikacji
        {
            get
            {
                // If the folder cannot be created, a message box is shown and an empty string
                // returned without caching, so the next read tries again.
                if (m_strDaneAplikacji.Length == 0)
                {
                    if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU)))
                    {
                        try
                        {
                            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU));
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message);
                            return "";
                        }
                    }
                    m_strDaneAplikacji = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU);
                }

                return m_strDaneAplikacji;
            }
        }

        static private string m_strStartupPath = string.Empty;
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

        static private string m_strLogFolder = string.Empty;
        public static string LogFolder
        {
            get
            {
                // As with DaneAplikacji, a creation failure returns an empty string uncached; if
                // DaneAplikacji itself is empty, the path becomes just DebugLog, relative to the
                // current directory.
                if (m_strLogFolder.Length == 0)
                {
                    if (!Directory.Exists(Path.Combine(DaneAplikacji, "DebugLog")))
                    {
                        try
                        {
                            Directory.CreateDirectory(Path.Combine(DaneAplikacji, "DebugLog"));
                        }
                        catch
                        {
                            return "";
                        }
                    }
                    m_strLogFolder = Path.Combine(DaneAplikacji, "DebugLog");

                    return m_strLogFolder;
                }
                else
                    return m_strLogFolder;
            }
        }

        /// <summary>
        /// Names listed in Semafory.ini with their optional values, and the file's last write time
        /// when it was parsed; the file is parsed again only when that time changes.
        /// </summary>
        private static Dictionary<string, string> m_lista = new Dictionary<string, string>();
        private static DateTime m_dtOstatniZapis = DateTime.MinValue;

        /// <summary>
        /// Reports whether a name is listed in Semafory.ini, comparing upper-cased and trimmed
        /// text, e.g. a line " debug = 1 " makes _CzySemafor("Debug") true. Only presence is
        /// checked, not the value. If the file disappears, the last parsed list stays in effect.
        /// </summary>
        public static bool _CzySemafor(string p_strNazwa)
        {
            if (System.IO.File.Exists(Path.Combine (StartupPath,"Semafory.ini")))
            {
                System.IO.FileInfo fiFile = new System.IO.FileInfo (Path.Combine (StartupPath,"Semafory.ini"));
                if (fiFile.LastWriteTime != m_dtOstatniZapis)
                {
                    m_lista.Clear ();
                    string[] strSemafory = System.IO.File.ReadAllLines (fiFile.FullName) ;
                    for (int t=0;t<strSemafory.Length;t++)
                    {
                        string strNazwa = strSemafory[t].ToUpper().Trim ();
                        if (strNazwa.Length > 0)
                        {
                            string strValue = string.Empty;
                            if (strSemafory[t].Contains ("="))
                            {
                                string[] strSemafor = strSemafory[t].Split ('=');
                                // For a=b=c the name is A and the value b; a line starting with =
                                // is skipped.
                                strNazwa = strSemafor[0].ToUpper().Trim ();
                                if (strNazwa.Length == 0)
                                    continue;
                                strValue = strSemafor[1].Trim ();
                            }
                            if  (m_lista.ContainsKey(strNazwa) == true)
                            {
                                // A repeated name is reported and its first value kept.
                                MessageBox.Show ("Duplicate semafor: "+strNazwa);
                            }
                            else
                            {
                                m_lista.Add (strNazwa,strValue);
                            }
                        }															
                    }

                    m_dtOstatniZapis = fiFile.LastWriteTime;

                }
            }
            return m_lista.ContainsKey (p_strNazwa.ToUpper().Trim ());
        }
        /// <summary>
        /// Held by Napis for its whole run so the shared dataset and loaded-language marker change
        /// under one thread at a time.
        /// </summary>
        private static Semaphore m_semafor = new Semaphore (1,1);
        private static bool m_bCzySprawdzalCzyCzytacWspolne = false;
        private static bool m_bCzyCzytacWspolne = false;
        public static bool _CzyCzytacWspolne
        {
            get
            {
               // The marker file is checked once per process; when it is absent Napis returns
               // every string unchanged.
               if (m_bCzySprawdzalCzyCzytacWspolne == false)
                  {
                      if (System.IO.File.Exists(Path.Combine (StartupPath,"CzytajWspolne.sem")))
                      {
                          m_bCzyCzytacWspolne = true;
                      }
                      m_bCzySprawdzalCzyCzytacWspolne = true;
                  }
                  return m_bCzyCzytacWspolne;
            }
        }

        /// <summary>
        /// m_strJezykOdczytany is the language whose file is loaded; m_strJezyk is the chosen
        /// language, empty until detected or set.
        /// </summary>
        private static string m_strJezykOdczytany = "";
        private static string m_strJezyk = "";
        public static string _Jezyk
        {
            get
            {
                // When exactly one file in the application data folder matches ??txt.xml, its
                // first two characters are the language, e.g. ENtxt.xml gives EN; otherwise PL.
                // Setting an empty value makes the next read detect again.
                if (m_strJezyk.Length == 0)
                {
                    string[] skad = System.IO.Directory.GetFiles (Wspolne.DaneAplikacji,"??txt.xml");

                if (skad.Length == 1)
                {
                    m_strJezyk = System.IO.Path.GetFileName (skad[0]).Substring (0,2);
                }
                else
                {
                    m_strJezyk = "PL";
                }
                    return m_strJezyk;
                }
				else
				{
					return m_strJezyk;
				}
            }
            set
            {
                m_strJezyk = value;
            }
        }
        public static string UstalNazwePliku()
        {
            // For language EN this is ENtxt.xml in the application data folder.
            return Path.Combine(Wspolne.DaneAplikacji, (Wspolne._Jezyk) + "txt.xml");
        }

        public static DataSet m_dsWspolne = null;

        /// <summary>
        /// Replaces the whole dataset with one table named after the current language: x holds the
        /// source text and is the primary key, y the translation, plus id and v. Lookups are
        /// case-sensitive unless WspolneCI.sem exists in the startup folder.
        /// </summary>
        private static void UtworzDataSet()
        {
            m_dsWspolne = new DataSet();
            m_dsWspolne.Locale = new System.Globalization.CultureInfo("pl-PL", true);
            m_dsWspolne.Tables.Add (Wspolne._Jezyk);
            if (!System.IO.File.Exists (Path.Combine (Wspolne.StartupPath,"WspolneCI.sem")))
                m_dsWspolne.Tables[0].CaseSensitive = true;
            DataColumn dcHelp;
            dcHelp = new DataColumn("x", System.Type.GetType("System.String"));
            m_dsWspolne.Tables[Wspolne._Jezyk].Columns.Add(dcHelp);
            dcHelp = new DataColumn("y", System.Type.GetType("System.String"));
            m_dsWspolne.Tables[Wspolne._Jezyk].Columns.Add(dcHelp);
            dcHelp = new DataColumn("id", System.Type.GetType("System.Int64"));
            m_dsWspolne.Tables[Wspolne._Jezyk].Columns.Add(dcHelp);
            dcHelp = new DataColumn("v", System.Type.GetType("System.Boolean"));
            m_dsWspolne.Tables[Wspolne._Jezyk].Columns.Add(dcHelp);
            DataColumn[] columns = new DataColumn[1];
            columns[0] = m_dsWspolne.Tables[0].Columns["x"];
            m_dsWspolne.Tables[Wspolne._Jezyk].PrimaryKey = columns;
        }
        public static bool OdczytajPlikNapisow()
        {
                // Rebuilding discards every table loaded before, so strings of an earlier language
                // are not kept.
                if (m_dsWspolne == null || !m_dsWspolne.Tables.Contains(Wspolne._Jezyk))
                    UtworzDataSet();
            try
            {
                // ReadXml merges into the table of the current language; a new dataset is
                // created when the language has no table yet.
                m_dsWspolne.ReadXml(UstalNazwePliku());
            }
            catch
            {
                // Any failure to read, a missing file included, lands here; the caller then falls
                // back to untranslated text.
                MessageBox.Show("File: \n\n" + UstalNazwePliku() + "\n\nis damaged.");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns the translated text; when translation is off or the strings file cannot be
        /// loaded the input comes back unchanged, and a text with no row or an empty y is used as
        /// its own translation.
        /// </summary>
        public static string Napis(string p_strNapis)
        {
            if (!_CzyCzytacWspolne)
                return p_strNapis;
            m_semafor.WaitOne();
            // The marker is updated only after a successful load, so a failed load is retried on
            // the next call.
            if (m_strJezykOdczytany != _Jezyk)
            {
                if (!OdczytajPlikNapisow())
                {
                    m_semafor.Release();
                    return p_strNapis ;
                }
                m_strJezykOdczytany = _Jezyk;
            }
            List<string> lsZmienne = new List<string>();
            // Each bracketed part is collected in order and replaced by its index, e.g. "Plik
            // [a.txt] z [b]" is looked up as "Plik [0] z [1]" with variables a.txt and b.
            if (p_strNapis.Contains ("["))
            {
                bool bCzyZmienna = false;
                string strJednaZmienna ="";
                string strBezZmiennych="";
                for (int t = 0;t<p_strNapis.Length;t++)
                {
                    string strLitera = p_strNapis.Substring (t,1);
                    if (strLitera == "[")
                    {
                        bCzyZmienna = true;
                    }
                    else if (strLitera == "]")
                    {
                        bCzyZmienna = false;
                        lsZmienne.Add (strJednaZmienna);
                        strJednaZmienna = "";
                        strLitera = (lsZmienne.Count-1).ToString()+"]";

                    }
                    if (bCzyZmienna == false || strLitera == "[")
                        strBezZmiennych = strBezZmiennych + strLitera;
                    else
                        strJednaZmienna = strJednaZmienna + strLitera;


                }
                p_strNapis = strBezZmiennych;
            }
            string strResult = string.Empty; 

            // Find searches the primary key x, so the lookup text must match a source text
            // exactly, case aside when the table is not case-sensitive.
            DataRow drTemp = m_dsWspolne.Tables[Wspolne._Jezyk].Rows.Find(p_strNapis);

            if (drTemp == null)
            {
                strResult = p_strNapis;
            }
            else
            {
                if (drTemp["y"].ToString().Length < 1)
                    strResult = p_strNapis;
                else
                    strResult = drTemp["y"].ToString();
            }

            // Placeholders in the result are replaced by their variables without brackets: a
            // translation "File [0] from [1]" gives "File a.txt from b", and an unmatched "Plik
            // [0] z [1]" comes back as "Plik a.txt z b".
            if (lsZmienne.Count > 0 )
            { 
                string strBezZmiennych="";
                bool bCzyZmienna = false;
                string strJednaZmienna ="";
                for (int t = 0;t<strResult.Length;t++)
                {
                    string strLitera = strResult.Substring (t,1);
                    if (strLitera == "[")
                    {
                        bCzyZmienna = true;
                    }
                    else if (strLitera == "]" && bCzyZmienna == true)
                    {
                        bCzyZmienna = false;
                        // A bracketed part of the translation that is a valid index into the
                        // variables is replaced; anything else is kept as written.
                        int id;
                        if (int.TryParse (strJednaZmienna, out id) && id >= 0 && id < lsZmienne.Count)
                            strBezZmiennych = strBezZmiennych + lsZmienne[id];
                        else
                            strBezZmiennych = strBezZmiennych + "[" + strJednaZmienna + "]";
                        strJednaZmienna = "";
                    }
                    else if (bCzyZmienna == true )
                        strJednaZmienna = strJednaZmienna + strLitera;
                    else
                        strBezZmiennych = strBezZmiennych + strLitera;
                }
                strResult = strBezZmiennych;
            }
            m_semafor.Release();
            return strResult;
        }

    } // end Class Wspolne
}
