
/*
 * Describes ZOZ_ZapytaniaOfertoweZatwierdzeniaWyboruDostawcy as a DBTable whose eight columns are
 * all explicitly non-nullable, keyed by a clustered BIGINT primary key on ZOZ_ID. The only
 * relation added is a foreign key from ZOZ_OPRID to OPR_Operatorzy. The builder adds no secondary
 * indexes and no check constraints, and every column lacks a default, so every insert must supply
 * all eight.
 */
namespace GarleVia
{
    public class T_ZOZ
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "ZOZ_ZapytaniaOfertoweZatwierdzeniaWyboruDostawcy";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ZOZ_ID";
            di_column._type = DBTypes.BIGINT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZOZ_DataDokumentu";
            di_column._type = DBTypes.SMALLDATETIME;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // As in the ZCN header, the number is kept as an INT here and as 50-character text in
            // ZOZ_PelnyNrDokumentu. Neither is indexed or made unique by this builder.
            di_column._name = "ZOZ_Nr";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZOZ_PelnyNrDokumentu";
            di_column._type = DBTypes.NVARCHAR_50_;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZOZ_OPRID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // ZOZ_Opis uses NVARCHAR_500_, half the length given to ZCN_Opis, and is required, so
            // a row with no description must hold an empty string.
            di_column._name = "ZOZ_Opis";
            di_column._type = DBTypes.NVARCHAR_500_;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // With no default and no nullability, this flag must be given on every insert.
            di_column._name = "ZOZ_CzyWyslane";
            di_column._type = DBTypes.BIT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZOZ_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            di_index._name = "PK_ZOZ_ZapytaniaOfertoweZatwierdzeniaWyboruDostawcy";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ZOZ_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;

            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // Since ZOZ_OPRID is non-nullable, each row must point to an existing OPR_ID.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZOZ_ZapytaniaOfertoweZatwierdzeniaWyboruDostawcy_OPR_Operatorzy";
            di_fk._parent_column = "ZOZ_OPRID";
            di_fk._referenced_object = "OPR_Operatorzy";
            di_fk._referenced_column = "OPR_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }


    }
}
