/*
 * Describes PLR_PlikiRodzaje, a lookup of file kinds, as a DBTable with four columns: a hidden INT
 * identifier, a ten-character symbol, a name and a description. They are keyed by a clustered
 * primary key on PLR_ID. There is no TIMESTAMP column, no extra index and no foreign key.
 * CreateTable returns a new object on each call.
 */
using TortaDor;

namespace GarleVia
{
    /// <summary>
    /// Klasa tabeli PLR_PlikiRodzaje
    /// </summary>
    /// <descriptio
    public class T_PLR
    {
        /// <summary>
        /// Tworzenie struktury tabeli PLR_PlikiRodzaje
        ///  </summary>
        ///  <description>
        /// Tworzona tabela to </description>
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "PLR_PlikiRodzaje";
            //---
            DBColumn currentColumn = new DBColumn();
            currentColumn = new DBColumn(); currentColumn._name = "PLR_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name="Indeks"; currentColumn._description="Identyfikator rodzaju plików.";dbTable.AddColumn(currentColumn);
              // Fixed-length NCHAR_10_ pads a shorter symbol with spaces to ten characters, and
              // the value reads back with those spaces.
              currentColumn = new DBColumn(); currentColumn._name = "PLR_Skrot"; currentColumn._type = DBTypes.NCHAR_10_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Symbol";  currentColumn._description="Skrót nazwy rodzaju plików.";dbTable.AddColumn(currentColumn);
              currentColumn = new DBColumn(); currentColumn._name = "PLR_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nazwa";  currentColumn._description="Nazwa rodzaju plików.";dbTable.AddColumn(currentColumn);
              // PLR_Opis does not set _is_nullable, so whether it accepts NULL follows the
              // DBColumn default.
              currentColumn = new DBColumn(); currentColumn._name = "PLR_Opis"; currentColumn._type = DBTypes.NVARCHAR_1000_;             currentColumn._friendly_name="Opis";  currentColumn._description="Opis rodzaju plików.";dbTable.AddColumn(currentColumn);
            //---
            DBIndex currentIndex = new DBIndex();
            currentIndex = new DBIndex();          currentIndex._name = "PK_PLR_PlikiRodzaje"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "PLR_ID", false, false);dbTable.AddIndex(currentIndex);
            //---
            DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
            //---
            DBForeignKey currentForeignKey = new DBForeignKey();
            //----
            return dbTable;
        } //tworzenie tabeli PLR_PlikiRodzaje
    } // public class
    
}
