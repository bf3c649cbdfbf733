using System;
using System.Collections.Generic;

namespace GarleVia
{
    /// <summary>
    /// reprezentacja pojedyńczego indeksu
    /// </summary>
    public class DBIndexField
    {
        public int _keyno;
        public string _column = string.Empty;
        public bool _is_descending;
        public bool _is_included_column;

        public DBIndexField(int p_iKeyNo, string p_strColumn, bool p_bIsDescending, bool p_bIsIncludedColumn)
        {
            this._keyno = p_iKeyNo;
            this._column = p_strColumn;
            this._is_descending = p_bIsDescending;
            this._is_included_column = p_bIsIncludedColumn;
        }
    }

    /// <summary>
    /// metoda reprezentuje indeks tabeli i dostarcza metod do porównywania go z innym
    /// indeksem, w celu modyfikacji struktury
    /// </summary>
    public class DBIndex
    {
        public string _name = string.Empty;
        /// <summary>
        /// Fields are keyed and sorted by key number, so the column order in the index comes from
        /// _keyno and not from the order they were added.
        /// </summary>
        SortedList<int, DBIndexField> m_listFields = new SortedList<int, DBIndexField>();

        public bool _is_unique;
        public bool _is_primary_key;
        public bool _is_clustered;
        public bool _is_stats_no_recompute;

        public int _index_fill_factor;
        public bool _is_constraint;

        /// <summary>
        /// metoda dodaje pole do indeksu - wersja bez parametru dotyczącego Included Column - dla wstecznej kompatybilności
        /// </summary>
        /// <param name="p_iKeyNo"></param>
        /// <param name="p_strColumn"></param>
        /// <param name="p_bIsDescending"></param>
        public void AddField(int p_iKeyNo, string p_strColumn, bool p_bIsDescending)
        {
            AddField(p_iKeyNo, p_strColumn, p_bIsDescending, false);
        }

        /// <summary>
        /// metoda dodaje pole do indeksu - wersja z parametrem dotyczącego Included Column 
        /// </summary>
        /// <param name="p_iKeyNo"></param>
        /// <param name="p_strColumn"></param>
        /// <param name="p_bIsDescending"></param>
        /// <param name="p_bIsIncludedColumn"></param>
        public void AddField(int p_iKeyNo, string p_strColumn, bool p_bIsDescending, bool p_bIsIncludedColumn)
        {
            // Re-adding an existing key number replaces the column and direction but keeps the old
            // included-column flag.
            if (m_listFields.ContainsKey(p_iKeyNo))
            {
                m_listFields[p_iKeyNo]._column = p_strColumn;
                m_listFields[p_iKeyNo]._is_descending = p_bIsDescending;

                return;
            }

            m_listFields.Add(p_iKeyNo, new DBIndexField(p_iKeyNo, p_strColumn, p_bIsDescending, p_bIsIncludedColumn));
        }
        /// <summary>
        /// metoda dodaje pole do indeksu - wersja bez parametru dotyczącego Included Column - dla wstecznej kompatybilności
        /// </summary>
        /// <param name="p_strColumn"></param>
        /// <param name="p_bIsDescending"></param>
        public void AddField(string p_strColumn, bool p_bIsDescending)
        {
            AddField(p_strColumn, p_bIsDescending, false);
        }

        /// <summary>
        /// metoda dodaje pole do indeksu - wersja z parametrem dotyczącego Included Column 
        /// </summary>
        /// <param name="p_strColumn"></param>
        /// <param name="p_bIsDescending"></param>
        /// <param name="p_bIsIncludedColumn"></param>
        public void AddField(string p_strColumn, bool p_bIsDescending, bool p_bIsIncludedColumn)
        {
            // Appends after the current count; mixing this with explicit key numbers can collide
            // with a key already taken, and then SortedList.Add throws.
            int iKeyNo = m_listFields.Count + 1;

            m_listFields.Add(iKeyNo, new DBIndexField(iKeyNo, p_strColumn, p_bIsDescending, p_bIsIncludedColumn));
        }

        /// <summary>
        /// metoda dodaje pole klucza indeksu (rosnąco) o podanym numerze
        /// </summary>
        /// <param name="p_iKeyNo"></param>
        /// <param name="p_strColumn"></param>
        public void AddField(int p_iKeyNo, string p_strColumn)
        {
            AddField(p_iKeyNo, p_strColumn, false, false);
        }

        /// <summary>
        /// metoda dodaje pole klucza indeksu (rosnąco) na kolejnej pozycji
        /// </summary>
        /// <param name="p_strColumn"></param>
        public void AddField(string p_strColumn)
        {
            AddField(p_strColumn, false, false);
        }

        /// <summary>
        /// metoda dodaje pole indeksu na kolejnej pozycji - rodzaj kolumny mówi, czy to pole klucza, czy Included Column
        /// </summary>
        /// <param name="p_typ"></param>
        /// <param name="p_strColumn"></param>
        /// <param name="p_bIsDescending"></param>
        /// <param name="p_bIsIncludedColumn"></param>
        public void AddField(DBIndexColumnType p_typ, string p_strColumn, bool p_bIsDescending, bool p_bIsIncludedColumn)
        {
            AddField(p_strColumn, p_bIsDescending, p_bIsIncludedColumn || p_typ == DBIndexColumnType.INCLUDED);
        }

        /// <summary>
        /// metoda zwraca listę indeksów
        /// </summary>
        /// <returns></returns>
        public SortedList<int, DBIndexField> GetIndexFields()
        {
            // Returns the live list, so changes made by the caller change this index too.
            return m_listFields;
        }

        /// <summary>
        /// metoda porównuje bieżący objekt z przekazanym w parametrze
        /// </summary>
        /// <param name="p_indexB"></param>
        /// <returns></returns>
        public bool IsEqual(DBIndex p_indexB)
        {

            // Names must match exactly, so a renamed index counts as different even when its
            // definition is the same.
            if (this._name != p_indexB._name)
            {
                return false;
            }

            if (this._is_unique != p_indexB._is_unique)
            {
                return false;
            }

            if (this._is_primary_key != p_indexB._is_primary_key)
            {
                return false;
            }

            if (this._is_clustered != p_indexB._is_clustered)
            {
                return false;
            }

            if (this._is_stats_no_recompute != p_indexB._is_stats_no_recompute)
            {
                return false;
            }

            if (this._index_fill_factor != p_indexB._index_fill_factor)
            {
                return false;
            }

            if (this._is_constraint != p_indexB._is_constraint)
            {
                return false;
            }

            SortedList<int, DBIndexField> pListFields = p_indexB.GetIndexFields();

            if (this.m_listFields.Count != pListFields.Count)
            {
                return false;
            }

            foreach (KeyValuePair<int, DBIndexField> kvp in this.m_listFields)
            {
                if (!pListFields.ContainsKey(kvp.Key))
                {
                    return false;
                }

                if (kvp.Value._column != pListFields[kvp.Key]._column)
                {
                    return false;
                }

                if (kvp.Value._is_descending != pListFields[kvp.Key]._is_descending)
                {
                    return false;
                }

                // Entries come from the same key, so the stored _keyno differs only if a field was
                // changed after it was added.
                if (kvp.Value._keyno != pListFields[kvp.Key]._keyno)
                {
                    return false;
                }

                // On editions whose name contains "EXPRESS" a difference in included columns is
                // ignored, so only the key columns decide equality there.
                if (kvp.Value._is_included_column != pListFields[kvp.Key]._is_included_column && !DBCreator._Edition.Contains("EXPRESS"))
                {
                    return false;
                }
            }

            return true;
        }

    }

    /// <summary>
    /// rodzaj pola indeksu: kolumna klucza (rosnąco) lub Included Column
    /// </summary>
    public enum DBIndexColumnType
    {
        ASC = 1,
        INCLUDED = 2
    }
}
