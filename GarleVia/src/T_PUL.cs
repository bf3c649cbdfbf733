/*
 * Builds the schema description of PUL_Pulpity: eleven columns, a clustered primary key on PUL_ID
 * and no foreign keys. The static CreateTable returns them as a new DBTable on each call.
 */
namespace GarleVia
{
    public class T_PUL
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "PUL_Pulpity";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            dbColumn._name = "PUL_ID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            // Only the ID is marked HIDE, and it is the sole field of the primary key below.
            dbColumn._column_prefix = DBColumnPrefixes.HIDE;
            dbColumn._friendly_name = "Identyfikator pulpitu ";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // The name is required. No index is declared on it or on PUL_Nr, so this schema allows
            // duplicate names and numbers.
            dbColumn._name = "PUL_Nazwa";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Nazwa";
            dbColumn._description = "Nazwa pulpitu";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PUL_Nr";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            // Position and dimensions use DECIMAL_19_9_ rather than the SMALLINT division units of
            // PRZ_Przyciski, so they can hold fractional values. All four keep DBColumn's default
            // nullability.
            dbColumn = new DBColumn();
            dbColumn._name = "PUL_PolozenieX";
            dbColumn._type = DBTypes.DECIMAL_19_9_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PUL_PolozenieY";
            dbColumn._type = DBTypes.DECIMAL_19_9_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PUL_WymiarX";
            dbColumn._type = DBTypes.DECIMAL_19_9_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PUL_WymiarY";
            dbColumn._type = DBTypes.DECIMAL_19_9_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // Both window flags are non-nullable BITs that default to 0 through "((0))"; only the
            // second one gets a friendly name.
            dbColumn._name = "PUL_CzyZmaksymalizowany";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PUL_CzyNieModalny";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbColumn._friendly_name = "Czy niemodalny ?";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // The background colour is stored as a plain INT, the same as the button colours.
            dbColumn._name = "PUL_Kolor";
            dbColumn._type = DBTypes.INT;
            dbColumn._friendly_name = "Kolor";
            dbColumn._description = "Kolor tła pulpitu";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "PUL_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            dbIndex._name = "PK_PUL_Pulpity";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "PUL_ID", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();

            // The table is returned with the primary key as its only index and no foreign keys.
            return dbTable;
        }

    }
}
