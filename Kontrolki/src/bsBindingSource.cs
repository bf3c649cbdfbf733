/*
 * BindingSource that filters its list by a substring match on one column. PoleFiltrowania names
 * the column. Assigning Filtrowanie trims the text, escapes LIKE wildcards and quotes, and sets
 * Filter to a '%...%' LIKE expression; it removes the filter when the text or the column name is
 * empty. DodajDoFiltrowania edits that text one key code at a time, so PoleFiltrowania must be set
 * before typing starts, or every change clears the filter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Text;

namespace Kontrolki
{
    #region bsBindingSource
    public class bsBindingSource : BindingSource
    {
        private string m_PoleFiltrowania = string.Empty;
        public string PoleFiltrowania
        {
            get { return m_PoleFiltrowania; }
            set { m_PoleFiltrowania = value; }
        }

        private string m_Filtrowanie = string.Empty;
        public string Filtrowanie
        {
            get { return m_Filtrowanie; }
            set
            {
                // With no column named, the text is discarded as well, so characters appended
                // later start from an empty string.
                if (m_PoleFiltrowania.Length == 0)
                {
                    m_Filtrowanie = string.Empty;
                    RemoveFilter();
                }
                else
                {
                    // Requires a non-null value here. Example: column Name with text " ab%" gives
                    // Name like '%ab[%]%'.
                    m_Filtrowanie = value.Trim();

                    if (m_Filtrowanie.Length == 0)
                        RemoveFilter();
                    else Filter = m_PoleFiltrowania + " like '%" + EscapeLikeValue(m_Filtrowanie) + "%'";
                }
            }
        }

        /// <summary>
        /// Wraps each of [ ] % * in brackets so it matches literally, and doubles single quotes so
        /// the string literal stays closed; for example O'[x] becomes O''[[]x[]].
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        public void DodajDoFiltrowania(int WartoscZnaku)
        {
            // Code 8 is backspace: it drops the last character, if there is one, and reapplies the
            // filter; on empty text nothing happens.
            if (WartoscZnaku == 8)
            {
                if (m_Filtrowanie.Length > 0)
                {
                    m_Filtrowanie = m_Filtrowanie.Substring(0, m_Filtrowanie.Length - 1);
                    Filtrowanie = m_Filtrowanie;
                }

            }
            else
            {
                char z;
                try
                {
                    z = (char)WartoscZnaku;
                }
                catch
                {
                    return;
                }
                // Appending and then reassigning Filtrowanie trims the text again, so a typed
                // trailing space is dropped at once.
                m_Filtrowanie += z;
                Filtrowanie = m_Filtrowanie;
            }

        }

        public bsBindingSource() : base()
        {
        }
        public bsBindingSource(object DataSource, string DataMember) : base(DataSource, DataMember)
        {
        }
        public bsBindingSource(System.ComponentModel.IContainer container) : base(container)
        {
        }
        public bsBindingSource(object DataSource, string DataMember, string pPoleFiltrowania, string pPoleSortowania) : base(DataSource, DataMember)
        {
            this.PoleFiltrowania = pPoleFiltrowania;
            this.Sort = pPoleSortowania;

        }

    }
    #endregion
}
