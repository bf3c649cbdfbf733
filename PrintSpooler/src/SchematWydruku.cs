/*
 * Loads a text template for printed output, checks it, and renders its lines for a printer from
 * the values of a DataRow. WczytajSchemat reads name=value lines into three things: printer
 * commands (lists of byte values), a target character encoding, and line templates grouped by
 * type. Each line template is trial-rendered against m_drStruktura before it is stored.
 * PodajTrescDlaTypu renders every stored template of a type in three fixed stages: {field} and
 * {@command} substitution, innermost-first evaluation of #FUNCTION(...) calls and bare
 * parentheses, and finally joining of quoted pieces or arithmetic. Between stages all values
 * travel as text: strings sit in single quotes, while numbers and booleans stay bare. A rendered
 * line holding a bracketed number of up to four characters is printed as a seven-row banner of
 * large digits instead.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using Narzedzia;

namespace PrintSpooler
{
	/// <summary>
	/// Holds the state shared by loading and rendering. Before WczytajSchemat is called,
	/// m_listTypyLiniiMozliwe must hold the upper-case line type names and m_drStruktura must be a
	/// row whose table has every column the templates reference. After loading, PodajTrescDlaTypu
	/// renders rows from the stored definitions.
	/// </summary>
	public class SchematWydruku
	{
        /// <summary>
        /// Line templates keyed by upper-case type name, each list in definition order. The same
        /// template text given twice for a type is stored once. The raw text is kept, so
        /// placeholders and functions are resolved again for every row.
        /// </summary>
        protected SortedList<string, List<string>> m_listTypyLiniiZdefiniowane = new SortedList<string, List<string>>();
        protected SortedList<string, string> m_listRozkazy = new SortedList<string, string>();
        /// <summary>
        /// Accepted line type names. AnalizujLinie compares them with the upper-cased template
        /// name, so only upper-case entries can match. While the list is empty, every line
        /// definition is rejected.
        /// </summary>
        protected List<string> m_listTypyLiniiMozliwe = new List<string>();
        /// <summary>
        /// Sample row used only by the trial render in AnalizujLinie. A line that references a
        /// column absent from its table fails to load. With no row set, any line that references a
        /// field fails, because its Table cannot be read.
        /// </summary>
        protected DataRow m_drStruktura;
        /// <summary>
        /// Set by WczytajDane; within this class it is otherwise only cleared by WyczyscSchemat.
        /// </summary>
        protected DataSet m_dsDaneDoWydruku;

        /// <summary>
        /// Target encoding for template text and field values, which are converted from
        /// Windows1250. It stays CP852 until a #KODOWANIE line sets it, and WyczyscSchemat does not
        /// reset it.
        /// </summary>
        private EnumKodowanieZnakow m_StandardKodowaniaZnakow = EnumKodowanieZnakow.CP852;

        protected EnumKodowanieZnakow StandardKodowaniaZnakow
        {
            get { return m_StandardKodowaniaZnakow; }
            set { m_StandardKodowaniaZnakow = value; }
        }

        /// <summary>
        /// Keeps a reference to the caller's DataSet, not a copy, so WyczyscSchemat later empties
        /// the caller's own tables. The assignment cannot fail, so true is returned for any
        /// argument, null included.
        /// </summary>
        public bool WczytajDane(DataSet dsDane)
        {
            try
            {
                m_dsDaneDoWydruku = dsDane;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expands one template against a row without any loaded schema. {field} placeholders go
        /// through PodajWartoscPola, then functions are evaluated and the pieces joined. Unlike
        /// PodajLiniePoWstawieniuWartosciZBazyIRozkazow, it knows no commands: an '@' name is
        /// looked up as a column. It also converts no encoding. Example: "'Nr: '+{NAZWA}" with a
        /// string column NAZWA = "Jan" becomes "'Nr: '+'Jan'". The function stage adds a trailing
        /// space, and the join returns "'Nr: Jan'".
        /// </summary>
        public static string PodajTrescDlaSchematu(string p_strWejscie, DataRow p_drDane)
        {
            //przeanalizuj ciag wejsciowy o schemat podstawiajac kolejne pola
            //zwroc otrzymany ciag znakow
            string _ciagWyjsciowy = "";
            bool _czyPoleRozkazowe = false;
            string _pole = "";

            for (int _indeksZnak = 0; _indeksZnak < p_strWejscie.Length; _indeksZnak++)
            {
                // A '{' always starts a new field, even inside an open one, so "{ab{cd}" resolves
                // only "cd" and "ab" is lost.
                if (p_strWejscie[_indeksZnak] == '{')
                {
                    _czyPoleRozkazowe = true;
                    _pole = "";
                }
                else if (p_strWejscie[_indeksZnak] == '}')
                {
                    if (_czyPoleRozkazowe == false)
                    {
                        throw new Exception(Napisy.Napis("Znak klamry użyty w niepoprawny sposób"));
                    }
                    else
                    {
                        // An empty {} adds nothing. Any failure of the lookup, including an
                        // unknown column, is rethrown with the field name so the message points at
                        // the placeholder.
                        if (_pole.Length > 0)
                        {
                            try
                            {
                                _ciagWyjsciowy += PodajWartoscPola(_pole, p_drDane);
                            }
                            catch (Exception e)
                            {
                                throw new Exception(Napisy.Napis("Nie udało się rozwiązać wartości pola") + ": " + _pole + "\n"
                                + Napisy.Napis("Szczegóły") + ": " + e.Message);
                            }

                        }
                        _czyPoleRozkazowe = false;
                        _pole = "";
                    }
                }
                else
                {
                    // Inside a field, characters are collected. If the template ends before the
                    // closing '}', the collected text never reaches the output.
                    if (_czyPoleRozkazowe == true)
                    {
                        _pole += p_strWejscie[_indeksZnak];
                    }
                    else
                    {
                        // Text outside braces, quotes and '+' included, is copied untouched for
                        // the later stages to interpret.
                        _ciagWyjsciowy += p_strWejscie[_indeksZnak];
                    }
                }
            }
            // Functions are evaluated after substitution because field values serve as function
            // arguments. Joining comes last, so that quoted function results merge with
            // neighbouring literals.
            _ciagWyjsciowy = PodajLiniePoWyliczeniuWartosciFunkcji(_ciagWyjsciowy);
                            _ciagWyjsciowy = PodajWartoscZlaczowychArgumentow(_ciagWyjsciowy);

            return _ciagWyjsciowy;
        }

        /// <summary>
        /// Empties the rows of the DataSet given to WczytajDane, the command table and the line
        /// definitions, so the next WczytajSchemat starts from nothing. The encoding, the accepted
        /// line types and m_drStruktura keep their values.
        /// </summary>
        public void WyczyscSchemat()
        {
            if (m_dsDaneDoWydruku != null)
            {
                m_dsDaneDoWydruku.Clear();
            }
            m_listRozkazy.Clear();
            m_listTypyLiniiZdefiniowane.Clear();
        }

        /// <summary>
        /// Parses template text of name=value lines. The first character of the name picks the
        /// kind: '*' marks a comment, '#' a setting, '@' a printer command, and anything else a
        /// line type. The first error thrown stops loading, and definitions read before it stay
        /// stored. Calling it again without WyczyscSchemat adds to the existing definitions.
        /// </summary>
        public void WczytajSchemat(string p_strZawartoscPlikuSchematu)
        {
            // Lines are split on "\r\n" only, so a bare "\n" stays inside a line and becomes part
            // of its value.
            string[] _tabLinie = p_strZawartoscPlikuSchematu.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int _indeksZnakRownosc;
            string _strNazwaLinii;
            string _strWartoscLinii;
            foreach (string _strLinia in _tabLinie)
            {
                if (_strLinia.Length > 0)
                {
                    // The line is cut at its first '=', so a value may itself contain '='. Lines
                    // without '=' are skipped.
                    _indeksZnakRownosc = _strLinia.IndexOf("=");
                    if (_indeksZnakRownosc >= 0)
                    {
                        // Names are lower-cased here and upper-cased again where they are stored,
                        // so names in the template are case-insensitive. A line with an empty name
                        // or value after trimming is skipped.
                        _strNazwaLinii = _strLinia.Substring(0, _indeksZnakRownosc).ToLower().Trim();
                        _strWartoscLinii = _strLinia.Substring(_indeksZnakRownosc + 1).Trim();

                        if (_strNazwaLinii.Length > 0 && _strWartoscLinii.Length > 0)
                        {
                            // Commands must come before the lines that use them. Each line is
                            // trial-rendered as soon as it is read, and an undefined {@name} fails
                            // at that point.
                            switch (_strNazwaLinii.Substring(0, 1))
                            {
                                case "*":
                                    //komentarz
                                    break;
                                // The word after '#' is upper-cased and trimmed before comparison,
                                // so "# kodowanie" also matches. Other '#' names are ignored
                                // without error.
                                case "#":
                                    //argumenty specjalne
                                    switch (_strNazwaLinii.Substring(1).ToUpper().Trim())
                                    {
                                        case "KODOWANIE":
                                            try
                                            {
                                                // The value must parse as a byte, and the number is
                                                // taken as the enum value. On failure the encoding
                                                // returns to CP852, even if an earlier #KODOWANIE
                                                // had set another value, and loading stops.
                                                StandardKodowaniaZnakow = (EnumKodowanieZnakow)Convert.ToByte(_strWartoscLinii);
                                            }
                                            catch { StandardKodowaniaZnakow = EnumKodowanieZnakow.CP852; throw new Exception(Napisy.Napis("Błędna wartość dla argumentu specjalnego KODOWANIE.")); }
                                            break;
                                    }
                                    break;
                                // The '@' stays part of the name passed on; {@name} placeholders
                                // find the entry through that same prefix.
                                case "@":
                                    //definicja rozkazu
                                    if (!DodajRozkaz(_strNazwaLinii, _strWartoscLinii)) throw new Exception(Napisy.Napis("Błędna definicja rozkazu drukarki: ") + _strNazwaLinii);
                                    break;
                                default:
                                    //definicja linii
                                    //sprawdzanie poprawnosci odwolan do pol
                                    try
                                    {
                                        // Errors from the trial render are rethrown with the line
                                        // name and value, so the message identifies the
                                        // definition.
                                        AnalizujLinie(_strNazwaLinii, _strWartoscLinii);
                                    }
                                    catch (Exception e)
                                    {
                                        throw new Exception(Napisy.Napis("Błędna definicja linii: ") + _strNazwaLinii + "\n[ "
                                        + _strWartoscLinii + "] \n" + Napisy.Napis("Szczegóły") + ":" + e.Message);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        protected bool DodajRozkaz(string p_strNazwaRozkazu, string p_strRozkaz)
        {
            foreach (string p_strZnak in p_strRozkaz.Split('+'))
            {
                try
                {
                    Convert.ToByte(p_strZnak.Trim());
                }
                catch
                {
                    return false;
                }
            }
            // A name already present keeps its first definition. The later one is dropped, yet
            // true is still returned, so a duplicate is not reported.
            if (!m_listRozkazy.ContainsKey(p_strNazwaRozkazu.ToUpper()))
            {
                m_listRozkazy.Add(p_strNazwaRozkazu.ToUpper(), p_strRozkaz.Trim());
            }
            return true;
        }

        /// <summary>
        /// Turns a stored command into characters, each piece becoming the char with that code:
        /// "65+66" gives "AB". The lookup upper-cases the name. A name never defined throws
        /// KeyNotFoundException from the SortedList indexer. The empty string returned for a bad
        /// piece is treated as an error by the caller.
        /// </summary>
        protected string PodajRozkaz(string p_strNazwaRozkazu)
        {
            string _strWyjscie = "";
            string strRozkaz = m_listRozkazy[p_strNazwaRozkazu.ToUpper()];
            foreach (string p_strZnak in strRozkaz.Split('+'))
            {
                try
                {
                    _strWyjscie += (char)Convert.ToByte(p_strZnak.Trim());
                }
                catch
                {
                    return "";
                }
            }
            return _strWyjscie;
        }

        /// <summary>
        /// Resolves one placeholder name to text in the form the later stages expect: strings and
        /// dates in single quotes, everything else bare. Column names match case-insensitively, and
        /// the first matching column wins. A name that matches no column throws.
        /// </summary>
        protected static string PodajWartoscPola(string p_strNazwaPola, DataRow p_drDane)
        {
            if (p_strNazwaPola.Length > 2 && p_strNazwaPola.Substring(0, 2) == @"\u")
            {
                int _iKodZnaku = int.Parse(p_strNazwaPola.Substring(2), NumberStyles.HexNumber);
                return char.ConvertFromUtf32(_iKodZnaku).ToString();
            }

            for (int _indeks = 0; _indeks < p_drDane.Table.Columns.Count; _indeks++)
            {
                if (p_drDane.Table.Columns[_indeks].ColumnName.ToUpper() == p_strNazwaPola.ToUpper())
                {
                    if (p_drDane[_indeks] == DBNull.Value)
                    {
                        if (p_drDane.Table.Columns[_indeks].DataType == System.Type.GetType("System.DateTime"))
                        {
                            // The current local time in the current culture's default format,
                            // quoted like a stored date.
                            return "'" + DateTime.Now.ToString() + "'";
                        }
                        else if (p_drDane.Table.Columns[_indeks].DataType == System.Type.GetType("System.String"))
                        {
                            return "'----'";
                        }
                        else if (p_drDane.Table.Columns[_indeks].DataType == System.Type.GetType("System.Boolean"))
                        {
                            return "True";
                        }
                        else if (p_drDane.Table.Columns[_indeks].DataType == System.Type.GetType("System.Decimal"))
                        {
                            // The separator comes from DaneStale.KROPKA, so the zero is written
                            // with the same separator the rest of the program uses.
                            return "0" + DaneStale.KROPKA + "0";
                        }
                        else
                        {
                            return "0";
                        }
                    }
                    else
                    {
                        // Characters that later stages treat as syntax are blanked out of text
                        // values. Quotes would end the literal, braces and parentheses would open
                        // fields or calls, '#' marks a function, ';' separates arguments, and '<',
                        // '>' and '=' are comparison operators. Example: O'Brien (UK) becomes 'O
                        // Brien  UK '. '+' is left alone because inside quotes it is plain text.
                        if (p_drDane.Table.Columns[_indeks].DataType == System.Type.GetType("System.String")
                            || p_drDane.Table.Columns[_indeks].DataType == System.Type.GetType("System.DateTime"))
                        {

                            String str = p_drDane[_indeks].ToString();
                            str = str.Replace('\'', ' ');
                            str = str.Replace('{', ' ');
                            str = str.Replace('}', ' ');
                            str = str.Replace('(', ' ');
                            str = str.Replace(')', ' ');
                            str = str.Replace('<', ' ');
                            str = str.Replace('>', ' ');
                            str = str.Replace('#', ' ');
                            str = str.Replace(';', ' ');
                            str = str.Replace('=', ' ');

                            return "'" + str + "'";
                        }
                        else
                        {
                            // Numbers and booleans use ToString() in the current culture and stay
                            // unquoted. That way they can feed arithmetic, comparisons, STR and
                            // numeric function arguments.
                            return p_drDane[_indeks].ToString();
                        }
                    }
                }
            }
            throw new Exception(Napisy.Napis("Nie ma takiego pola") + ": " + p_strNazwaPola);
        }

        /// <summary>
        /// Checks one line definition and stores it. The rendered text from the trial is thrown
        /// away; only the raw template is kept for rendering real rows later.
        /// </summary>
        protected void AnalizujLinie(string p_strNazwaLinii, string p_strWartoscLinii)
        {
            p_strNazwaLinii = p_strNazwaLinii.ToUpper();
            // The name was lower-cased by WczytajSchemat and is upper-cased here, so the accepted
            // list must be upper-case.
            if (!m_listTypyLiniiMozliwe.Contains(p_strNazwaLinii))
            {
                throw new Exception(Napisy.Napis("Błędny rodzaj linii") + ":" + p_strNazwaLinii);
            }

            //przeanalizuj linie by rozpoznac czy nie ma bledow i przekaz wartosc do sprawdzenia danych dla przykladowych danych
            string _strLiniaSprawdzana;
            // The trial render runs the same three stages as printing, against m_drStruktura. An
            // unknown column, undefined command, unknown function or wrong argument count
            // therefore fails at load time instead of during printing. A function that fails only
            // on the sample row's values rejects the line too.
            _strLiniaSprawdzana = PodajLiniePoWstawieniuWartosciZBazyIRozkazow(p_strWartoscLinii, m_drStruktura);
            _strLiniaSprawdzana = PodajLiniePoWyliczeniuWartosciFunkcji(_strLiniaSprawdzana);
            _strLiniaSprawdzana = PodajWartoscZlaczowychArgumentow(_strLiniaSprawdzana);

            if (!m_listTypyLiniiZdefiniowane.ContainsKey(p_strNazwaLinii))
            {
                m_listTypyLiniiZdefiniowane.Add(p_strNazwaLinii, new List<string>());
            }
            // Duplicates are judged by exact template text. One type may collect several different
            // templates, and all of them are rendered in order.
            if (!m_listTypyLiniiZdefiniowane[p_strNazwaLinii].Contains(p_strWartoscLinii))
            {
                m_listTypyLiniiZdefiniowane[p_strNazwaLinii].Add(p_strWartoscLinii);
            }
        }

        protected string PodajLiniePoWstawieniuWartosciZBazyIRozkazow(string p_strWejscie, DataRow p_drDane)
        {
            //przeanalizuj ciag wejsciowy o schemat podstawiajac kolejne pola i rozkazy
            //zwroc otrzymany ciag znakow
            string _ciagWyjsciowy = "";
            bool _czyPoleRozkazowe = false;
            string _pole = "";

            for (int _indeksZnak = 0; _indeksZnak < p_strWejscie.Length; _indeksZnak++)
            {
                // Braces follow the same rules as in PodajTrescDlaSchematu: a new '{' restarts the
                // field, and a stray '}' throws.
                if (p_strWejscie[_indeksZnak] == '{')
                {
                    _czyPoleRozkazowe = true;
                    _pole = "";
                }
                else if (p_strWejscie[_indeksZnak] == '}')
                {
                    if (_czyPoleRozkazowe == false)
                    {
                        throw new Exception(Napisy.Napis("Znak klamry użyty w niepoprawny sposób"));
                    }
                    else
                    {
                        // In this method, a name starting with '@' is always a command and never
                        // reaches the column lookup. An undefined command throws from PodajRozkaz
                        // without the wrapping added for fields.
                        if (_pole.Length > 0 && _pole[0] == '@')
                        {
                            string rozkaz = PodajRozkaz(_pole);
                            if (rozkaz.Length == 0)
                            {
                                throw new Exception(Napisy.Napis("Użyto błędnego rozkazu") + ": " + _pole);
                            }
                            _ciagWyjsciowy += "'" + rozkaz + "'";
                        }
                        else if (_pole.Length > 0)
                        {
                            try
                            {
                                string strTmp = PodajWartoscPola(_pole, p_drDane);
                                // Only the inserted value is converted. PodajTrescDlaTypu converts
                                // the template text before calling this method, so text is not
                                // converted twice. Command characters are inserted without
                                // conversion.
                                strTmp = Narzedzia.Kodowanie.ZmienKodowanieCiaguZnakow(strTmp, EnumKodowanieZnakow.Windows1250, StandardKodowaniaZnakow);
                                _ciagWyjsciowy += strTmp;
                            }
                            catch (Exception e)
                            {
                                throw new Exception(Napisy.Napis("Nie udało się rozwiązać wartości pola") + ": " + _pole + "\n"
                                + Napisy.Napis("Szczegóły") + ": " + e.Message);
                            }

                        }
                        _czyPoleRozkazowe = false;
                        _pole = "";
                    }
                }
                else
                {
                    if (_czyPoleRozkazowe == true)
                    {
                        _pole += p_strWejscie[_indeksZnak];
                    }
                    else
                    {
                        _ciagWyjsciowy += p_strWejscie[_indeksZnak];
                    }
                }
            }
            return _ciagWyjsciowy;
        }

        /// <summary>
        /// Evaluates function calls written as #NAME(args), and plain parentheses, innermost first.
        /// It works as two passes over the text: the first marks plain parentheses as nameless
        /// calls, and the second evaluates the calls.
        /// </summary>
        protected static string PodajLiniePoWyliczeniuWartosciFunkcji(string p_strWejscie)
        {
            //stwórz kopię ciągu wejściowego z ochroną nawiasów wokół argumentów
            string ciagKopia = "";
            bool czyZaznaczycSledzacy = false;
            // First pass: a '#' arms a flag that stays set across any characters until the next
            // '(' consumes it. Every '(' found with the flag clear gets a '#' inserted before it,
            // so (2+3) becomes the nameless call #(2+3).
            for (int indeksbBuf = 0; indeksbBuf < p_strWejscie.Length; indeksbBuf++)
            {
                if (p_strWejscie[indeksbBuf] == '#')
                {
                    czyZaznaczycSledzacy = true;
                }
                else if (p_strWejscie[indeksbBuf] == '(')
                {
                    if (czyZaznaczycSledzacy)
                    {
                        czyZaznaczycSledzacy = false;
                    }
                    else
                    {
                        ciagKopia += "#";
                    }
                }
                ciagKopia += p_strWejscie[indeksbBuf];
            }
            // The added space ends up in the result. PodajZlaczoneCiagi accepts spaces outside
            // quotes, so for quoted results the space is dropped at the join stage.
            ciagKopia += " ";

            //przekalkuluj funkcje składające się na zawartość linijki
            string _ciagWyjsciowy = ciagKopia;
            // Second pass: repeatedly takes the first ')', pairs it with the last '#' before it,
            // and replaces the whole span from '#' to ')' with the function's value. It stops when
            // no ')' remains.
            while (true)
            {
                if (_ciagWyjsciowy.IndexOf(')') > -1)
                {
                    // Example: in #TRIM(#LEFT('abcdef';3)), the first ')' closes LEFT and the last
                    // '#' before it starts LEFT. So #LEFT('abcdef';3) is replaced by 'abc', and
                    // the next round evaluates #TRIM('abc').
                    string _strPodciagWyrazenia = _ciagWyjsciowy.Substring(0, _ciagWyjsciowy.IndexOf(')') + 1);
                    if (_strPodciagWyrazenia.LastIndexOf('#') > -1)
                    {
                        if (_strPodciagWyrazenia.LastIndexOf('#') < _ciagWyjsciowy.IndexOf(')'))
                        {
                            string _strPodciagWyliczane = _ciagWyjsciowy.Substring(_strPodciagWyrazenia.LastIndexOf('#'), _ciagWyjsciowy.IndexOf(')') - _strPodciagWyrazenia.LastIndexOf('#') + 1);
                            string _ciagWyliczony = "";
                            try
                            {
                                _ciagWyliczony = PodajWartoscFunkcji(_strPodciagWyliczane);
                            }
                            catch (Exception e)
                            {
                                // The evaluated span is added to the message, so a failure deep
                                // inside nested calls names the call that failed.
                                throw new Exception(Napisy.Napis("Nie udało się wyliczyć wartości funkcji") + ": " + _strPodciagWyliczane + "\n"
                                + Napisy.Napis("Szczegóły") + ": " + e.Message);
                            }
                            _ciagWyjsciowy = _ciagWyjsciowy.Substring(0, _strPodciagWyrazenia.LastIndexOf('#'))
                                + _ciagWyliczony
                                + _ciagWyjsciowy.Substring(_ciagWyjsciowy.IndexOf(')') + 1);
                        }
                        else
                        {
                            throw new Exception(Napisy.Napis("Nieprawidłowe użycie znaku zastrzeżonego") + " #");
                        }
                    }
                    else
                    {
                        // A ')' with no '#' before it has no call to close and is an error. A '('
                        // without a matching ')' is never evaluated, and its text, inserted '#'
                        // included, stays in the line.
                        throw new Exception(Napisy.Napis("Nieprawidłowe użycie znaku zastrzeżonego") + " )");
                    }
                }
                else
                {
                    break;
                }
            }
            return _ciagWyjsciowy;
        }

        /// <summary>
        /// Evaluates one span of the form #NAME(args). Inner calls have already been replaced, so
        /// the arguments are plain values. The name is upper-cased, and the arguments are
        /// everything between the first '(' and the last ')'. Empty arguments are an error for
        /// every name, nameless calls included.
        /// </summary>
        protected static string PodajWartoscFunkcji(string p_strWejscie)
        {
            //pobierz nazwę funkcji
            string _strNazwaFunkcji = p_strWejscie.Substring(1, p_strWejscie.IndexOf('(') - 1).ToUpper();
            string _strAgrumentyFunkcji = "";
            if (p_strWejscie.LastIndexOf(')') > -1)
            {
                _strAgrumentyFunkcji = p_strWejscie.Substring(p_strWejscie.IndexOf('(') + 1, p_strWejscie.LastIndexOf(')') - p_strWejscie.IndexOf('(') - 1);
            }
            //wylicz wartość funkcji na podstawie nazwy funkcji i ciągu argumentów
            if (_strAgrumentyFunkcji.Length == 0)
            {
                throw new Exception(Napisy.Napis("Brak argumentów dla funkcji") + ": " + _strNazwaFunkcji);
            }
            // An empty name means plain parentheses: the contents go straight to
            // PodajWartoscZlaczowychArgumentow. For example #(2+3) hands "2+3" to
            // KalkulatorCiagu.Oblicz, and #('a'+'b') joins to 'ab'.
            if (_strNazwaFunkcji.Length == 0)
            {
                return PodajWartoscZlaczowychArgumentow(_strAgrumentyFunkcji);
            }
            else if (_strNazwaFunkcji != "AND"
                            && _strNazwaFunkcji != "OR"
                            && _strNazwaFunkcji != "NOT"
                            && _strNazwaFunkcji != "IIF"
                            && _strNazwaFunkcji != "LEFT"
                            && _strNazwaFunkcji != "RIGHT"
                            && _strNazwaFunkcji != "SUBSTR"
                            && _strNazwaFunkcji != "TRIM"
                            && _strNazwaFunkcji != "LEN"
                            && _strNazwaFunkcji != "SPACE"
                            && _strNazwaFunkcji != "STR"
                            && _strNazwaFunkcji != "VAL")
            {
                // A name outside the supported list fails before any argument is evaluated.
                throw new Exception(Napisy.Napis("Nieznana funkcja: " + _strNazwaFunkcji));
            }
            // Arguments are split on every ';', including inside quotes. Spaces around ';' stay
            // part of an argument, so " 'a'" is not seen as a quoted literal and passes on
            // unchanged.
            string[] _tabStrArgumenty = _strAgrumentyFunkcji.Split(';');
            for (int _iIndeks = 0; _iIndeks < _tabStrArgumenty.Length; _iIndeks++)
            {
                string _strBuf = "";
                if (_tabStrArgumenty[_iIndeks].Length == 0)
                {
                    _strBuf = "";
                }
                else if (_tabStrArgumenty[_iIndeks][0] == '\'' && _tabStrArgumenty[_iIndeks][_tabStrArgumenty[_iIndeks].Length - 1] == '\''
                && !_tabStrArgumenty[_iIndeks].Substring(1, _tabStrArgumenty[_iIndeks].Length - 2).Contains("'"))
                {
                    _strBuf = PodajWartoscZlaczowychArgumentow(_tabStrArgumenty[_iIndeks]);
                }
                else if (_tabStrArgumenty[_iIndeks].IndexOf("=") > -1 || _tabStrArgumenty[_iIndeks].IndexOf(">") > -1 || _tabStrArgumenty[_iIndeks].IndexOf("<") > -1
                    || _tabStrArgumenty[_iIndeks].IndexOf("True") > -1 || _tabStrArgumenty[_iIndeks].IndexOf("False") > -1)
                {
                    _strBuf = PodajWartoscLogiczna(_tabStrArgumenty[_iIndeks]);
                    if (_strBuf.Length == 0)
                    {
                        _strBuf = PodajWartoscZlaczowychArgumentow(_tabStrArgumenty[_iIndeks]);
                    }
                }
                else
                {
                    _strBuf = PodajWartoscZlaczowychArgumentow(_tabStrArgumenty[_iIndeks]);
                }
                _tabStrArgumenty[_iIndeks] = _strBuf;
            }
            //wywolanie funkcji
            bool _czyBleddaneArgumentyFunkcji = false;
            string _strWynikFunkcji = "";
            // Fixed-arity functions have their argument count checked here. AND, OR and STR
            // receive the whole array and check the count themselves.
            switch (_strNazwaFunkcji)
            {
                case "AND":
                    _strWynikFunkcji = fAND(_tabStrArgumenty);
                    break;
                case "OR":
                    _strWynikFunkcji = fOR(_tabStrArgumenty);
                    break;
                case "NOT":
                    if (_tabStrArgumenty.Length != 1)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fNOT(_tabStrArgumenty[0]);
                    break;
                case "IIF":
                    if (_tabStrArgumenty.Length != 3)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fIIF(_tabStrArgumenty[0], _tabStrArgumenty[1], _tabStrArgumenty[2]);
                    break;
                case "LEFT":
                    if (_tabStrArgumenty.Length != 2)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fLEFT(_tabStrArgumenty[0], _tabStrArgumenty[1]);
                    break;
                case "RIGHT":
                    if (_tabStrArgumenty.Length != 2)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fRIGHT(_tabStrArgumenty[0], _tabStrArgumenty[1]);
                    break;
                case "LEN":
                    if (_tabStrArgumenty.Length != 1)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fLEN(_tabStrArgumenty[0]);
                    break;
                case "SPACE":
                    if (_tabStrArgumenty.Length != 1)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fSPACE(_tabStrArgumenty[0]);
                    break;
                case "STR":
                    _strWynikFunkcji = fSTR(_tabStrArgumenty);
                    break;
                case "SUBSTR":
                    if (_tabStrArgumenty.Length != 3)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fSUBSTR(_tabStrArgumenty[0], _tabStrArgumenty[1], _tabStrArgumenty[2]);
                    break;
                case "TRIM":
                    if (_tabStrArgumenty.Length != 1)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fTRIM(_tabStrArgumenty[0]);
                    break;
                case "VAL":
                    if (_tabStrArgumenty.Length != 1)
                    {
                        throw new Exception(Napisy.Napis("Niepoprawna ilość argumentów funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
                    }
                    _strWynikFunkcji = fVAL(_tabStrArgumenty[0]);
                    break;
            }
            if (_czyBleddaneArgumentyFunkcji)
            {
                throw new Exception(Napisy.Napis("Niepoprawne argumenty dla funkcji") + " " + _strNazwaFunkcji + ": " + p_strWejscie);
            }
            return _strWynikFunkcji;
        }

        /// <summary>
        /// Final reducer for a piece of text. Empty input gives empty output. Input that does not
        /// start with a quote, a digit or '-' is returned unchanged, for example True, False or
        /// text that starts with a space.
        /// </summary>
        protected static string PodajWartoscZlaczowychArgumentow(string p_strWejscie)
        {
            if (p_strWejscie.Length == 0)
            {
                return "";
            }
            string _strWyjscie = "";
            // A leading quote means quoted literals joined with '+'.
            if (p_strWejscie[0] == '\'')
            {
                _strWyjscie = PodajZlaczoneCiagi(p_strWejscie);
            }
            else if ((byte)p_strWejscie[0] >= (byte)'0' && (byte)p_strWejscie[0] <= (byte)'9'
                || (byte)p_strWejscie[0] == (byte)'-')
            {
                // A leading digit or '-' means an expression for KalkulatorCiagu.Oblicz. A null
                // result becomes an error that names the expression.
                _strWyjscie = KalkulatorCiagu.Oblicz(p_strWejscie);
                if (_strWyjscie == null)
                {
                    throw new Exception(Napisy.Napis("Nie udało się wykonać obliczenia") + ": " + p_strWejscie);
                }
            }
            else
            {
                return p_strWejscie;//nie jest to skomplikowane wyrazenie, więc zwracam to co w argumencie
            }
            return _strWyjscie;
        }

        /// <summary>
        /// Joins quoted pieces into one literal. Each quote toggles in-quote mode, and characters
        /// inside quotes are kept. Outside quotes only '+' and spaces are allowed; any other
        /// character throws. Example: "'ab' + 'cd' " gives "'abcd'". Input that does not start with
        /// a quote gives an empty string.
        /// </summary>
        protected static string PodajZlaczoneCiagi(string p_strWejscie)
        {
            string _strWyjscie = "";
            if (p_strWejscie[0] == '\'')
            {
                bool nastepnyZnak = false;
                for (int i = 0; i < p_strWejscie.Length; i++)
                {
                    // Two adjacent quotes just close and reopen a literal, so 'it''s' joins to
                    // 'its' and a quote character cannot be kept. Text after an unclosed quote is
                    // still collected.
                    if (p_strWejscie[i] == '\'')
                    {
                        nastepnyZnak = !nastepnyZnak;
                        continue;
                    }
                    else if (nastepnyZnak)
                    {
                        _strWyjscie += p_strWejscie[i];
                    }
                    else if (p_strWejscie[i] != '+' && p_strWejscie[i] != ' ')
                    {
                        throw new Exception(Napisy.Napis("Niepoprawny ciąg znaków do złączenia") + ": " + p_strWejscie);
                    }
                }
                _strWyjscie = "'" + _strWyjscie + "'";
            }
            return _strWyjscie;
        }

        /// <summary>
        /// Decides a comparison or a boolean literal, returning "True", "False", or "" when it
        /// cannot decide. Both sides are taken as written, with no arithmetic or joining first. For
        /// example, "2+3=5" compares the text "2+3" with "5" and gives "False".
        /// </summary>
        protected static string PodajWartoscLogiczna(string strCiagLogiczny)
        {
            // The text is split on all six operators, and empty pieces are dropped. Any count
            // other than one or two gives "", so "1<2<3" is not decided.
            String[] tab_strPodCiagi = strCiagLogiczny.Split(new String[] { "<>", ">=", "<=", ">", "<", "=" }, StringSplitOptions.RemoveEmptyEntries);
            if (tab_strPodCiagi.Length < 1 || tab_strPodCiagi.Length > 2)
            {
                return "";
            }
            // A single piece must parse as a boolean. Parsing ignores case and surrounding
            // whitespace, so " true " gives "True".
            if (tab_strPodCiagi.Length == 1)
            {
                bool boTest = false;
                try { boTest = Convert.ToBoolean(tab_strPodCiagi[0]); }
                catch { return ""; }
                if (boTest == true)
                {
                    return "True";
                }
                else
                {
                    return "False";
                }
            }
            // With two pieces, the operator is found again by searching the whole text in the
            // order >=, <=, <>, >, <, =, so the two-character forms win.
            if (tab_strPodCiagi.Length == 2)
            {
                //najpierw liczby
                decimal dcLewa = 0;
                decimal dcPrawa = 0;

                //potem zmienne logiczne
                bool boLewa = false;
                bool boPrawa = false;

                //potem zmienne napisowe
                String stLewa = "";
                String stPrawa = "";

                bool boNumer = true;
                bool boLogiczne = true;
                bool boNapisowe = true;

                // Both sides are tried as decimals first, in the current culture, then as
                // booleans, then as text. A kind is used only when both sides succeed.
                try { dcLewa = Convert.ToDecimal(tab_strPodCiagi[0]); }
                catch { boNumer = false; }
                try { dcPrawa = Convert.ToDecimal(tab_strPodCiagi[1]); }
                catch { boNumer = false; }
                if (boNumer == false)
                {
                    try { boLewa = Convert.ToBoolean(tab_strPodCiagi[0]); }
                    catch { boLogiczne = false; }
                    try { boPrawa = Convert.ToBoolean(tab_strPodCiagi[1]); }
                    catch { boLogiczne = false; }

                    if (boLogiczne == false)
                    {
                        try { stLewa = Convert.ToString(tab_strPodCiagi[0]); }
                        catch { boNapisowe = false; }
                        try { stPrawa = Convert.ToString(tab_strPodCiagi[1]); }
                        catch { boNapisowe = false; }

                        if (boNapisowe == false)
                        {
                            return "";
                        }
                    }
                }
                // Example: "10>=9" splits into "10" and "9", the search finds ">=" first, and the
                // result is "True".
                if (boNumer == true)
                {
                    if (strCiagLogiczny.IndexOf(">=") > -1)
                    {
                        if (dcLewa >= dcPrawa)
                        { return "True"; }
                        return "False";
                    }
                    else if (strCiagLogiczny.IndexOf("<=") > -1)
                    {
                        if (dcLewa <= dcPrawa)
                        { return "True"; }
                        return "False";
                    }
                    else if (strCiagLogiczny.IndexOf("<>") > -1)
                    {
                        if (dcLewa != dcPrawa)
                        { return "True"; }
                        return "False";
                    }
                    else if (strCiagLogiczny.IndexOf(">") > -1)
                    {
                        if (dcLewa > dcPrawa)
                        { return "True"; }
                        return "False";
                    }
                    else if (strCiagLogiczny.IndexOf("<") > -1)
                    {
                        if (dcLewa < dcPrawa)
                        { return "True"; }
                        return "False";
                    }
                    else if (strCiagLogiczny.IndexOf("=") > -1)
                    {
                        if (dcLewa == dcPrawa)
                        { return "True"; }
                        return "False";
                    }
                }
                else
                {
                    // Booleans and text support only = and <>; any other operator gives "". Text
                    // is compared case-insensitively with any quotes included, so 'abc'='ABC'
                    // gives "True".
                    if (strCiagLogiczny.IndexOf("<=") > -1 || strCiagLogiczny.IndexOf(">=") > -1)
                    { return ""; }
                    if (strCiagLogiczny.IndexOf("=") == -1 && strCiagLogiczny.IndexOf("<>") == -1)
                    { return ""; }

                    if (boLogiczne)
                    {
                        if (strCiagLogiczny.IndexOf("=") > -1)
                        {
                            if (boLewa == boPrawa)
                            { return "True"; }
                            return "False";
                        }
                        else if (strCiagLogiczny.IndexOf("<>") > -1)
                        {
                            if (boLewa != boPrawa)
                            { return "True"; }
                            return "False";
                        }
                    }
                    else if (boNapisowe)
                    {
                        if (strCiagLogiczny.IndexOf("=") > -1)
                        {
                            if (stLewa.ToUpper() == stPrawa.ToUpper())
                            { return "True"; }
                            return "False";
                        }
                        else if (strCiagLogiczny.IndexOf("<>") > -1)
                        {
                            if (stLewa.ToUpper() != stPrawa.ToUpper())
                            { return "True"; }
                            return "False";
                        }
                    }
                    else { return ""; }
                }
            }
            return "";
        }

        /// <summary>
        /// Renders every stored template of one type for one row and concatenates the results. An
        /// unknown type gives an empty string. The type must match the stored upper-case key
        /// exactly, because no case change happens here.
        /// </summary>
        protected string PodajTrescDlaTypu(DataRow p_drRowDanych, string p_strTypLinijki)
        {
            if (!m_listTypyLiniiZdefiniowane.ContainsKey(p_strTypLinijki))
            {
                return "";
            }
            string strWynik = "";
            foreach (string str in m_listTypyLiniiZdefiniowane[p_strTypLinijki])
            {
                string strUsre = str;
                // The template text is converted to the target encoding before field values are
                // inserted. The values are converted separately during substitution.
                strUsre = Narzedzia.Kodowanie.ZmienKodowanieCiaguZnakow(strUsre, EnumKodowanieZnakow.Windows1250, StandardKodowaniaZnakow);
                strUsre = PodajLiniePoWstawieniuWartosciZBazyIRozkazow(strUsre, p_drRowDanych);
                strUsre = PodajLiniePoWyliczeniuWartosciFunkcji(strUsre);
                strUsre = PodajWartoscZlaczowychArgumentow(strUsre);
                if (strUsre == null)
                {
                    strUsre = "";
                }
                string strBigNum = string.Empty;
                // A result containing a bracketed integer of at most four characters, such as
                // '[42]', prints as a large banner instead of the line text; any other text in the
                // line is dropped. The number is read between the first '[' and the last ']'.
                // Other bracket contents, such as [ab] or five digits, fall through to ordinary
                // output.
                if (strUsre.Contains("[") && strUsre.Contains("]"))
                {
                    string strToBigNum = strUsre.Substring(strUsre.IndexOf("[") + 1);
                    strToBigNum = strToBigNum.Substring(0, strToBigNum.LastIndexOf("]"));
                    int iNumber = 0;
                    if (strToBigNum.Length <= 4 && int.TryParse(strToBigNum, out iNumber))
                    {
                        // Pads the number to four positions: one character right-aligned ("   7"),
                        // two centred (" 42 "), three right-aligned (" 123").
                        switch (strToBigNum.Length)
                        {
                            case 0:
                                strToBigNum = "    ";
                                break;
                            case 1:
                                strToBigNum = "   " + strToBigNum;
                                break;
                            case 2:
                                strToBigNum = " " + strToBigNum + " ";
                                break;
                            case 3:
                                strToBigNum = " " + strToBigNum;
                                break;
                            case 4:
                                break;
                        }
                        // Builds 7 rows. Each row is '|', four glyph slices of 9 characters each,
                        // '|' and "\r\n", so every row shows 38 characters.
                        for (int iLp=1; iLp <= 7; iLp++)
                        {
                            for (int iL = 1; iL <= 4; iL++)
                            {
                                if (iL == 1)
                                {
                                    strBigNum += "|";
                                }
                                // Each digit is drawn with '*' on a grid 9 wide and 7 high, one
                                // slice per row. A space or '-' in a position, as in " -12", draws
                                // a blank slice.
                                switch (strToBigNum.Substring(iL - 1, 1))
                                {
                                    case "0":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "   ***   ";
                                                break;
                                            case 2:
                                                strBigNum += "  ** **  ";
                                                break;
                                            case 3:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 4:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 5:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 6:
                                                strBigNum += "  ** **  ";
                                                break;
                                            case 7:
                                                strBigNum += "   ***   ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "1":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "     *   ";
                                                break;
                                            case 2:
                                                strBigNum += "   ***   ";
                                                break;
                                            case 3:
                                                strBigNum += "     *   ";
                                                break;
                                            case 4:
                                                strBigNum += "     *   ";
                                                break;
                                            case 5:
                                                strBigNum += "     *   ";
                                                break;
                                            case 6:
                                                strBigNum += "     *   ";
                                                break;
                                            case 7:
                                                strBigNum += "   ***** ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "2":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "   ***   ";
                                                break;
                                            case 2:
                                                strBigNum += "  *  **  ";
                                                break;
                                            case 3:
                                                strBigNum += "      *  ";
                                                break;
                                            case 4:
                                                strBigNum += "     **  ";
                                                break;
                                            case 5:
                                                strBigNum += "    **   ";
                                                break;
                                            case 6:
                                                strBigNum += "   **    ";
                                                break;
                                            case 7:
                                                strBigNum += "  ****** ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "3":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "   ***   ";
                                                break;
                                            case 2:
                                                strBigNum += "  *  **  ";
                                                break;
                                            case 3:
                                                strBigNum += "      *  ";
                                                break;
                                            case 4:
                                                strBigNum += "   ***   ";
                                                break;
                                            case 5:
                                                strBigNum += "      *  ";
                                                break;
                                            case 6:
                                                strBigNum += "  *  **  ";
                                                break;
                                            case 7:
                                                strBigNum += "   ***   ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "4":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "    **   ";
                                                break;
                                            case 2:
                                                strBigNum += "   ***   ";
                                                break;
                                            case 3:
                                                strBigNum += "  * **   ";
                                                break;
                                            case 4:
                                                strBigNum += " *  **   ";
                                                break;
                                            case 5:
                                                strBigNum += " ******  ";
                                                break;
                                            case 6:
                                                strBigNum += "    **   ";
                                                break;
                                            case 7:
                                                strBigNum += "    **   ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "5":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "  *****  ";
                                                break;
                                            case 2:
                                                strBigNum += "  **     ";
                                                break;
                                            case 3:
                                                strBigNum += "  ****   ";
                                                break;
                                            case 4:
                                                strBigNum += "      *  ";
                                                break;
                                            case 5:
                                                strBigNum += "      *  ";
                                                break;
                                            case 6:
                                                strBigNum += "  *   *  ";
                                                break;
                                            case 7:
                                                strBigNum += "   ***   ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "6":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "   ****  ";
                                                break;
                                            case 2:
                                                strBigNum += "  **     ";
                                                break;
                                            case 3:
                                                strBigNum += "  **     ";
                                                break;
                                            case 4:
                                                strBigNum += "  *****  ";
                                                break;
                                            case 5:
                                                strBigNum += "  **  ** ";
                                                break;
                                            case 6:
                                                strBigNum += "  **  ** ";
                                                break;
                                            case 7:
                                                strBigNum += "   ****  ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "7":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "  *****  ";
                                                break;
                                            case 2:
                                                strBigNum += "     **  ";
                                                break;
                                            case 3:
                                                strBigNum += "     **  ";
                                                break;
                                            case 4:
                                                strBigNum += "    **   ";
                                                break;
                                            case 5:
                                                strBigNum += "    **   ";
                                                break;
                                            case 6:
                                                strBigNum += "   **    ";
                                                break;
                                            case 7:
                                                strBigNum += "  **     ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "8":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "  *****  ";
                                                break;
                                            case 2:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 3:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 4:
                                                strBigNum += "  *****  ";
                                                break;
                                            case 5:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 6:
                                                strBigNum += " **   ** ";
                                                break;
                                            case 7:
                                                strBigNum += "  *****  ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    case "9":
                                        switch (iLp)
                                        {
                                            case 1:
                                                strBigNum += "   ****  ";
                                                break;
                                            case 2:
                                                strBigNum += "  **  ** ";
                                                break;
                                            case 3:
                                                strBigNum += "  **  ** ";
                                                break;
                                            case 4:
                                                strBigNum += "  **  ** ";
                                                break;
                                            case 5:
                                                strBigNum += "   ****  ";
                                                break;
                                            case 6:
                                                strBigNum += "     **  ";
                                                break;
                                            case 7:
                                                strBigNum += "  ****   ";
                                                break;
                                            default:
                                                strBigNum += "         ";
                                                break;
                                        }
                                        break;
                                    default:
                                        strBigNum += "         ";
                                        break;
                                }
                                // After padding the length is always 4, so each row is closed
                                // after the fourth glyph.
                                if (iL == strToBigNum.Length)
                                {
                                    strBigNum += "|\r\n";
                                }
                                else
                                {
                                    strBigNum = strBigNum ?? "";
                                }
                            }
                        }
                    }
                }
                if (strBigNum.Length > 0)
                {
                    // The '*' characters are replaced by the fill character. It is 127 unless an
                    // @BIGNUM command exists, in which case that command's stored text is parsed
                    // as one integer instead.
                    int iBigNumSign = 127;
                    if (m_listRozkazy.ContainsKey("@BIGNUM"))
                        Int32.TryParse(m_listRozkazy["@BIGNUM"], out iBigNumSign);
                    strBigNum = strBigNum.Replace('*', (char)iBigNumSign); //98 - kontur z cienkimi bokami, 127 - zacienienie, 219 - jednolity pion, 
                    strWynik += strBigNum;
                }
                else if (strUsre.Length > 2)
                {
                    // Strips the first and last characters, which are the quotes of the final
                    // literal. A line that renders to two characters or fewer, such as '', adds
                    // nothing.
                    strWynik += strUsre.Substring(1, strUsre.Length - 2);
                }
            }
            return strWynik;
        }

        /// <summary>
        /// AND of at least two arguments. Each argument is passed through PodajWartoscLogiczna
        /// again, so both "True"/"False" and comparisons are accepted. An argument it cannot decide
        /// makes Convert.ToBoolean throw, which becomes an error. Once the result is false,
        /// &amp;&amp; skips the conversion of the remaining arguments, so they are no longer
        /// checked.
        /// </summary>
        protected static string fAND(string[] p_tab_strArgumenty)
        {
            if (p_tab_strArgumenty.Length < 2)
            {
                throw new Exception(Napisy.Napis("Niepoprawna liczba argumentów funkcji AND"));
            }
            bool _boWynik = true;
            for (int _iIndeksArgument = 0; _iIndeksArgument < p_tab_strArgumenty.Length; _iIndeksArgument++)
            {
                try
                {
                    _boWynik = _boWynik && Convert.ToBoolean(PodajWartoscLogiczna(p_tab_strArgumenty[_iIndeksArgument]));
                }
                catch
                {
                    throw new Exception(Napisy.Napis("Niepoprawny argument funkcji AND"));
                }
            }
            if (_boWynik)
            {
                return "True";
            }
            return "False";
        }

        /// <summary>
        /// OR under the same rules as AND. Once a true argument is found, the remaining ones are no
        /// longer converted or checked.
        /// </summary>
        protected static string fOR(string[] p_tab_strArgumenty)
        {
            if (p_tab_strArgumenty.Length < 2)
            {
                throw new Exception(Napisy.Napis("Niepoprawna liczba argumentów funkcji OR"));
            }
            bool _boWynik = false;
            for (int _iIndeksArgument = 0; _iIndeksArgument < p_tab_strArgumenty.Length; _iIndeksArgument++)
            {
                try
                {
                    _boWynik = _boWynik || Convert.ToBoolean(PodajWartoscLogiczna(p_tab_strArgumenty[_iIndeksArgument]));
                }
                catch
                {
                    throw new Exception(Napisy.Napis("Niepoprawny argument funkcji AND"));
                }
            }
            if (_boWynik)
            {
                return "True";
            }
            return "False";
        }

        /// <summary>
        /// Inverts one decided boolean; an argument PodajWartoscLogiczna cannot decide is an error.
        /// </summary>
        protected static string fNOT(string p_strArgument)
        {
            bool _boWynik = false;
            try
            {
                _boWynik = Convert.ToBoolean(PodajWartoscLogiczna(p_strArgument));
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument funkcji NOT"));
            }
            if (_boWynik)
            {
                return "False";
            }
            return "True";
        }

        /// <summary>
        /// Returns one of the two branch arguments unchanged, so IIF(5&gt;3;'yes';'no') yields
        /// 'yes' with its quotes. Both branches were already reduced by PodajWartoscFunkcji, so an
        /// error in the branch not taken still fails the call.
        /// </summary>
        protected static string fIIF(string p_strWarunek, string p_strWartoscPrawa, string p_strWartoscFalsz)
        {
            bool _boWynik = false;
            try
            {
                _boWynik = Convert.ToBoolean(PodajWartoscLogiczna(p_strWarunek));
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny warunek w funkcji IIF"));
            }
            try
            {
                if (_boWynik)
                {
                    return p_strWartoscPrawa;
                }
                else
                {
                    return p_strWartoscFalsz;
                }
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji IIF"));
            }
        }

        /// <summary>
        /// Returns the left part at a fixed width. The argument's first and last characters (its
        /// quotes) are removed, n spaces are appended, and the first n characters are taken, so for
        /// n of zero or more the result is exactly n characters. LEFT('ab';4) gives 'ab  ' and
        /// LEFT('abcdef';3) gives 'abc'. A negative count throws from Substring.
        /// </summary>
        protected static string fLEFT(string p_strCiag, string p_strIloscZnakow)
        {
            int _iIloscZnakow = 0;
            try
            {
                _iIloscZnakow = Convert.ToInt32(p_strIloscZnakow);
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji LEFT"));
            }
            string _strBuf = p_strCiag.Substring(1, p_strCiag.Length - 2);
            for (int i = 0; i < _iIloscZnakow; i++) { _strBuf += " "; }
            _strBuf = "'" + _strBuf.Substring(0, _iIloscZnakow) + "'";
            return _strBuf;
        }

        /// <summary>
        /// Mirror of LEFT: n spaces are prepended and the last n characters kept. RIGHT('abc';5)
        /// gives '  abc' and RIGHT('abcdef';2) gives 'ef'.
        /// </summary>
        protected static string fRIGHT(string p_strCiag, string p_strIloscZnakow)
        {
            int _iIloscZnakow = 0;
            try
            {
                _iIloscZnakow = Convert.ToInt32(p_strIloscZnakow);
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji LEFT"));
            }
            string _strBuf = p_strCiag.Substring(1, p_strCiag.Length - 2);
            for (int i = 0; i < _iIloscZnakow; i++) { _strBuf = " " + _strBuf; }
            _strBuf = "'" + _strBuf.Substring(_strBuf.Length - _iIloscZnakow, _iIloscZnakow) + "'";
            return _strBuf;
        }

        /// <summary>
        /// Length of a quoted literal without its two quotes, returned unquoted so it can be used
        /// as a number: LEN('abc') gives 3. The count expects the argument to carry both quotes.
        /// </summary>
        protected static string fLEN(string p_strArgument)
        {
            return (p_strArgument.Length - 2).ToString();
        }

        /// <summary>
        /// Returns a quoted run of n spaces. A count of zero or less gives ''.
        /// </summary>
        protected static string fSPACE(string p_strArgument)
        {
            int _iIloscSpacji = 0;
            try
            {
                _iIloscSpacji = Convert.ToInt32(p_strArgument);
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji SPACE"));
            }
            string _strWynik = "";
            for (int i = 0; i < _iIloscSpacji; i++)
            {
                _strWynik += " ";
            }
            return "'" + _strWynik + "'";
        }

        /// <summary>
        /// Formats a decimal as quoted text. With one argument, the number's own text is used. With
        /// three, the second argument is the total width and the third the number of decimals.
        /// Parsing and ToString use the current culture, while the three-argument branch looks only
        /// for ',' as the decimal separator.
        /// </summary>
        protected static string fSTR(string[] p_tab_strArgumenty)
        {
            if (p_tab_strArgumenty.Length != 1 && p_tab_strArgumenty.Length != 3)
            {
                throw new Exception(Napisy.Napis("Niepoprawna liczba argumentów funkcji STR"));
            }

            decimal dcLiczba = 0;
            try
            {
                dcLiczba = Convert.ToDecimal(p_tab_strArgumenty[0]);
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji STR"));
            }
            string _strWynik = dcLiczba.ToString();

            if (p_tab_strArgumenty.Length == 1)
            {
                // Trailing zeros after a separator are removed. In a culture with ',' as
                // separator, a value of 12.50 gives '12,5'. A value of 12.00 first becomes "12,"
                // and then ends as ' 12' through the final trailing-comma step.
                if (_strWynik.IndexOf('.') != -1 || _strWynik.IndexOf(',') != -1)
                {
                    while (true)
                    {
                        if (_strWynik[_strWynik.Length - 1] == '0')
                        {
                            _strWynik = _strWynik.Substring(0, _strWynik.Length - 1);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else if (p_tab_strArgumenty.Length == 3)
            {
                int _iIloscZnakow;
                try
                {
                    _iIloscZnakow = Convert.ToInt32(p_tab_strArgumenty[1]);
                }
                catch
                {
                    throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji STR"));
                }
                int _iIloscZnakowPoPrzecinku;
                try
                {
                    _iIloscZnakowPoPrzecinku = Convert.ToInt32(p_tab_strArgumenty[2]);
                }
                catch
                {
                    throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji STR"));
                }
                // Counts the decimals present before rounding, as the digits after the ','; the
                // count is zero when there is no ','.
                int _iIloscZnakowPoPrzecinkuWorigianlnie;
                if (_strWynik.IndexOf(',') == -1)
                { _iIloscZnakowPoPrzecinkuWorigianlnie = 0; }
                else { _iIloscZnakowPoPrzecinkuWorigianlnie = _strWynik.Length - _strWynik.IndexOf(',') - 1; }

                // Rounds half away from zero, so 2,345 to two places gives 2,35. Rounding never
                // adds digits, so decimals that are too few are then filled with zeros. A value of
                // 3.5 with 2 decimals becomes 3,50.
                _strWynik = Math.Round(Convert.ToDecimal(_strWynik), _iIloscZnakowPoPrzecinku, MidpointRounding.AwayFromZero).ToString();
                if (_iIloscZnakowPoPrzecinku > _iIloscZnakowPoPrzecinkuWorigianlnie)
                {
                    if (_strWynik.IndexOf(',') == -1)
                    {
                        _strWynik += ",";
                    }
                    for (int i = _iIloscZnakowPoPrzecinkuWorigianlnie; i < _iIloscZnakowPoPrzecinku; i++)
                    {
                        _strWynik += "0";
                    }
                }
                else
                {
                    if (_strWynik.IndexOf(',') == -1 && _iIloscZnakowPoPrzecinku > 0)
                    {
                        _strWynik += ",";
                    }
                    if (_iIloscZnakowPoPrzecinku == 0)
                    {
                        if (_strWynik.IndexOf(",") > -1)
                        {
                            _strWynik = (_strWynik.Substring(0, _strWynik.IndexOf(",")));
                        }
                    }
                    else
                    {
                        // Keeps exactly the requested decimals after the comma that was found or
                        // added. With zero decimals, everything from the comma on is removed.
                        _strWynik = (_strWynik.Substring(0, _strWynik.IndexOf(",") + 1 + _iIloscZnakowPoPrzecinku));
                    }
                }
                // The text is then left-padded with spaces to the width, or cut from the right
                // when longer. A value of 3.5 with width 8 and 2 decimals gives '    3,50'. The
                // value 123456 with width 3 and 0 decimals gives '123'.
                if (_strWynik.Length < _iIloscZnakow)
                {
                    for (int i = _strWynik.Length; i < _iIloscZnakow; i++)
                    {
                        _strWynik = " " + _strWynik;
                    }
                }
                if (_strWynik.Length > _iIloscZnakow)
                {
                    _strWynik = _strWynik.Substring(0, _iIloscZnakow);
                }
            }
            // A trailing ',' is replaced by a leading space, which keeps the length. It can come
            // from the one-argument trim of a whole value, or from cutting at the width, as
            // "1234,56" at width 5 gives " 1234".
            if (_strWynik.Substring(_strWynik.Length - 1, 1) == ",")
            { _strWynik = " " + _strWynik.Substring(0, _strWynik.Length - 1); }
            return "'" + _strWynik + "'";
        }

        /// <summary>
        /// Returns a substring at a fixed width, with a 1-based start. The unquoted text is padded
        /// with start plus count spaces, so reading past its end yields spaces.
        /// SUBSTR('abcdef';2;3) gives 'bcd' and SUBSTR('ab';2;4) gives 'b   '. A start below 1 or a
        /// negative count throws from Substring.
        /// </summary>
        protected static string fSUBSTR(string p_strCiag, string p_strOdZnaku, string p_strIloscZnakow)
        {
            int _iOdKtoregoZnaku = 0;
            try
            {
                _iOdKtoregoZnaku = Convert.ToInt32(p_strOdZnaku);
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji SUBSTR"));
            }
            int _iIloscZnakow = 0;
            try
            {
                _iIloscZnakow = Convert.ToInt32(p_strIloscZnakow);
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji SUBSTR"));
            }
            string _strBuf = p_strCiag.Substring(1, p_strCiag.Length - 2);
            for (int i = 0; i < _iOdKtoregoZnaku + _iIloscZnakow; i++) { _strBuf += " "; }
            return "'" + _strBuf.Substring(_iOdKtoregoZnaku - 1, _iIloscZnakow) + "'";
        }

        /// <summary>
        /// Removes the quotes, trims whitespace at both ends and quotes the result again, so TRIM('
        /// ab ') gives 'ab'.
        /// </summary>
        protected static string fTRIM(string p_strCiag)
        {
            string _strBuf = p_strCiag.Substring(1, p_strCiag.Length - 2);
            return "'" + _strBuf.Trim() + "'";
        }

        /// <summary>
        /// Turns a quoted number into a bare one. The inner text, trimmed, must parse as a decimal
        /// in the current culture. The trimmed text itself is returned, not a reformatted number,
        /// so VAL(' 012 ') gives 012.
        /// </summary>
        protected static string fVAL(string p_strArgument)
        {
            string _strBuf = p_strArgument.Substring(1, p_strArgument.Length - 2);
            try
            {
                Convert.ToDecimal(_strBuf.Trim());
            }
            catch
            {
                throw new Exception(Napisy.Napis("Niepoprawny argument w funkcji VAL"));
            }
            return _strBuf.Trim();
        }
	}
}
