using System;

namespace GarleVia
{
    /// <summary>
    /// Reprezentuje przedrostki kolumn
    /// 
    /// wszystkie kolumny z przedrostkiem maja dodatkowo w opisie znak < wiec nie trzeba wpisywac NONE w opisach.
    /// </summary>
    public enum DBColumnPrefixes
    {
        /// <summary>
        /// brak przedrostka - kolumna dostepna bez ograniczen
        /// </summary>
        NONE,

        /// <summary>
        /// kolumna nie pojawia sie w interface - ukryta rowniez w modelu.
        /// especially password fields, or some "cache" columns
        /// </summary>
        HIDE,

        /// <summary>
        /// od kolumn zacznych przedrostkiem moga tylko czytac.
        /// takiej kolumnie nie mozna zmienic wartosci
        /// </summary>
        READ_ONLY,

        /// <summary>
        /// wartoœci s¹ tylko dodatnie
        /// </summary>
        NEGATIVE_VALUE,

        /// <summary>
        /// kolumny typu has³o
        /// </summary>
        PASSWORD,

        /// <summary>
        /// kolumny zlokalizowane - wartoœci kolumn s¹ zachowywane dla ka¿dego jêzyka z wpisz¹cego siê jako nazwa 
        /// kolumna a przedrostek _pl, _en, _ru, _et, _lt, itd.
        /// </summary>
        LOCALIZED,
        
        /// <summary>
        /// kolumn z czasem
        /// </summary>
        TIME,
        /// <summary>
        /// kolumna html
        /// </summary>
        HTML
    }
#if false // A second DBColumnPrefixesHelper, left out of the build: DBColumnPrefixesHelper.cs is built (it also maps a prefix back to its symbol, which DBCreator calls).
    /// <summary>
    /// Maps the one-letter symbol from column descriptions to a prefix. The symbol is the first
    /// letter of the enum name, except "-" for NEGATIVE_VALUE and "M" for HTML, as
    /// GetDBSymbolByColumnPrefix writes them; the checks run in enum order.
    /// </summary>
    public class DBColumnPrefixesHelper
    {
        /// <summary>
        /// Length of the "&lt;x&gt;" marker in a description.
        /// </summary>
        public static int GetLength()
        {
            return 3;
        }
        public static DBColumnPrefixes GetDBColumnPrefixesBySymbol(string p_strSymbol)
        {
            // The comparison is case-sensitive.
            if (p_strSymbol == DBColumnPrefixes.NONE.ToString().Substring(0, 1))
                return DBColumnPrefixes.NONE;
            else if (p_strSymbol == DBColumnPrefixes.HIDE.ToString().Substring(0, 1))
                return DBColumnPrefixes.HIDE;
            else if (p_strSymbol == DBColumnPrefixes.READ_ONLY.ToString().Substring(0, 1))
                return DBColumnPrefixes.READ_ONLY;
            else if (p_strSymbol == "-")
                return DBColumnPrefixes.NEGATIVE_VALUE;
            else if (p_strSymbol == DBColumnPrefixes.PASSWORD.ToString().Substring(0, 1))
                return DBColumnPrefixes.PASSWORD;
            else if (p_strSymbol == DBColumnPrefixes.LOCALIZED.ToString().Substring(0, 1))
                return DBColumnPrefixes.LOCALIZED;
            else if (p_strSymbol == DBColumnPrefixes.TIME.ToString().Substring(0, 1))
                return DBColumnPrefixes.TIME;
            else if (p_strSymbol == "M")
                return DBColumnPrefixes.HTML;

            // Any other symbol, including lower case, throws.
            throw new Exception(string.Format("Error getting prefixes for symbol {0}", p_strSymbol));

        }
    }
#endif
}
