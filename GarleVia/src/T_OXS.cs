/*
 * Describes OXS_OprXSsp as a DBTable that pairs OPR_Operatorzy rows with SSP_StanowiskaSprzedazy
 * rows. Its columns carry friendly names and descriptions in addition to types. Besides the
 * clustered primary key on OXS_ID, CreateTable adds a single-field index on each of the two link
 * columns and a foreign key from each to its parent table. The method is static and returns a
 * fresh DBTable on every call.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_OXS
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "OXS_OprXSsp";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "OXS_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            // Marked DBColumnPrefixes.HIDE like the ID columns in T_KXF and T_PXA, though its
            // friendly name is "Indeks" rather than "<H>".
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Identyfikator tabeli stanowisk sprzedaży przypisanych do operatora";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "OXS_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Operator";
            column._description = " Operator, do którego przypisane jest stanowisko sprzedaży";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "OXS_SSPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Stanowisko sprzedaży";
            column._description = " Stanowisko sprzedaży, do którego przypisany jest operator";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "OXS_Numer";
            // OXS_Numer is the one column here that does not set _is_nullable, so its nullability
            // is whatever value DBColumn starts with.
            column._type = DBTypes.INT;
            column._friendly_name = "Numer na kasie";
            column._description = "Wartość opisujaca jaki numer na danej kasie ma ten operator";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "OXS_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            // IX_OXS_OPRID and IX_OXS_SSPID leave _is_unique, _is_clustered and _is_primary_key
            // unset, unlike PK_OXS_OprXSsp below. SQL Server does not index foreign key columns by
            // itself, so these indexes give lookups by either link column an index to seek on.
            index = new DBIndex();
            index._name = "IX_OXS_OPRID";
            index.AddField(1, "OXS_OPRID", false, false);
            table.AddIndex(index);
            
            index = new DBIndex();
            index._name = "IX_OXS_SSPID";
            index.AddField(1, "OXS_SSPID", false, false);
            table.AddIndex(index);
            
            index = new DBIndex();
            index._name = "PK_OXS_OprXSsp";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OXS_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            foreignkey = new DBForeignKey();
            // Both foreign key names here start with FK_CD_, unlike the FK_ names in the other
            // tables, so a search for FK_OXS_ will not find them.
            foreignkey._name = "FK_CD_OXS_OprXSsp_OPR_Operatorzy";
            foreignkey._parent_column = "OXS_OPRID";
            foreignkey._referenced_object = "OPR_Operatorzy";
            foreignkey._referenced_column = "OPR_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_CD_OXS_OprXSsp_SSP_StanowiskaSprzedazy";
            // Both link columns are INT and NOT NULL, so every row must name an existing OPR_ID
            // and SSP_ID, and those referenced columns must be INT as well.
            foreignkey._parent_column = "OXS_SSPID";
            foreignkey._referenced_object = "SSP_StanowiskaSprzedazy";
            foreignkey._referenced_column = "SSP_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
