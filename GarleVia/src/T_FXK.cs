/*
 * Builds a DBTable that describes FXK_FrbXKat, which holds discount coefficients for each pair of
 * discount form (FRB) and article category (KAT), optionally narrowed to one sales station (SSP).
 * A unique constraint index over FRBID, KATID and SSPID keeps one coefficient per combination, and
 * three foreign keys tie those columns to their parent tables. CreateTable adds columns, then
 * indexes, then foreign keys, and returns the table.
 */
using TortaDor;

namespace GarleVia
{
    public class T_FXK
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "FXK_FrbXKat";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FXK_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Identyfikator tabeli rabatów zależnych od kategorii.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FXK_FRBID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Forma rabatowania";
            column._description = "Identyfikator formy rabatowania.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FXK_KATID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Kategoria";
            column._description = "Identyfikator kategorii artykułu.";
            table.AddColumn(column);
            column = new DBColumn();
            // FXK_SSPID is the only field of the unique index whose nullability is left to the
            // DBColumn default. If it is left empty, SQL Server unique indexes treat the NULLs as
            // equal, so each FRB/KAT pair can then have at most one row without a station.
            column._name = "FXK_SSPID";
            column._type = DBTypes.INT;
            column._friendly_name = "Stanowisko sprzedaży";
            column._description = "Stanowisko sprzedaży, dla którego współczynnik jest ustawiony.";
            table.AddColumn(column);
            column = new DBColumn();
            // FXK_Wspolczynnik is required, and no check constraint bounds it, so any value the
            // DECIMAL_9_3_ type holds is accepted.
            column._name = "FXK_Wspolczynnik";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            column._friendly_name = "Współczynnik rabatu";
            column._description = "Współczynnik rabatu dla danej kategorii.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FXK_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);


            DBIndex index = new DBIndex();
            index = new DBIndex();
            // Example: a second row with FRB 1, KAT 5 and SSP 2 is rejected, while FRB 1, KAT 5
            // and SSP 3 is accepted. The index is also flagged as a constraint, like the primary
            // key.
            index._name = "IX_FXK_FrbXKat";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "FXK_FRBID", false, false);
            index.AddField(2, "FXK_KATID", false, false);
            index.AddField(3, "FXK_SSPID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // FXK_ID is the only field of the clustered primary key, separate from the unique
            // business key above.
            index._name = "PK_FXK_FrbXKat";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FXK_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_FXK_FrbXKat_FRB_FormyRabatowania";
            foreignKey._parent_column = "FXK_FRBID";
            foreignKey._referenced_object = "FRB_FormyRabatowania";
            foreignKey._referenced_column = "FRB_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_FXK_FrbXKat_KAT_Kategorie";
            foreignKey._parent_column = "FXK_KATID";
            foreignKey._referenced_object = "KAT_Kategorie";
            foreignKey._referenced_column = "KAT_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_FXK_FrbXKat_SSP_StanowiskaSprzedazy";
            foreignKey._parent_column = "FXK_SSPID";
            foreignKey._referenced_object = "SSP_StanowiskaSprzedazy";
            foreignKey._referenced_column = "SSP_ID";
            table.AddForeignKey(foreignKey);



            return table;


        }


    }
}
