namespace GarleVia
{
    using GarleVia; 

    public class T_ZOO
    {
        public static DBTable CreateTable()
        {
            DBTable dBTable = new DBTable();
            dBTable._Name = "ZOO_ZapytaniaOfertoweOdpowiedzi";

            //COLUMNS 
            DBColumn dBColumn = new DBColumn();
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_ID";
            dBColumn._type = DBTypes.BIGINT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_ZOLID";
            dBColumn._type = DBTypes.BIGINT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_KONID";
            dBColumn._type = DBTypes.INT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_DataWaznosciOferty";
            dBColumn._type = DBTypes.SMALLDATETIME;
            dBColumn._is_nullable = false;
            // Both dates are non-nullable and have no default, so every insert must supply them.
            // The same holds for every other required column without a _default_value.
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_TerminDostarczenia";
            dBColumn._type = DBTypes.SMALLDATETIME;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_IloscMozliwaDoDostarczenia";
            dBColumn._type = DBTypes.DECIMAL_9_3_;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_CenaDostawyNetto";
            // The price uses DECIMAL(9,2), with two decimal places, while quantities and sizes use
            // DECIMAL(9,3).
            dBColumn._type = DBTypes.DECIMAL_9_2_;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_Opis";
            dBColumn._type = DBTypes.NVARCHAR_200_;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_JMM";
            dBColumn._type = DBTypes.CHAR_3_;
            dBColumn._is_nullable = false;
            // Defaults are stored as SQL Server expression text, wrapping parentheses included.
            // They apply when an insert leaves the column out, so ZOO_JMM then takes the literal
            // shown.
            dBColumn._default_value = "('szt')";
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_WielkoscOpakowania";
            dBColumn._type = DBTypes.DECIMAL_9_3_;
            dBColumn._is_nullable = false;
            dBColumn._default_value = "((0))";
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_Zawartosc";
            dBColumn._type = DBTypes.DECIMAL_9_3_;
            dBColumn._is_nullable = false;
            // An omitted package size becomes 0 and an omitted content becomes 1.
            dBColumn._default_value = "((1))";
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_KodPaskowy";
            // There is no _is_nullable assignment here, so this column keeps whatever nullability
            // DBColumn starts with.
            dBColumn._type = DBTypes.NVARCHAR_50_;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_CzyWyslane";
            dBColumn._type = DBTypes.BIT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZOO_Timestamp";
            // SQL Server fills a timestamp (rowversion) column itself on each insert and update,
            // so inserts cannot give it a value.
            dBColumn._type = DBTypes.TIMESTAMP;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);

            //INDEXES 
            DBIndex dBIndex = new DBIndex();
            dBIndex = new DBIndex();
            dBIndex._name = "IX_ZOO_ZOLID_KONID";
            dBIndex._is_unique = true;
            // The fields are numbered 1 and 2, in the order ZOLID then KONID. Because _is_unique
            // is set, a second row for the same line and counterparty is rejected.
            dBIndex.AddField(1, "ZOO_ZOLID", false, false);
            dBIndex.AddField(2, "ZOO_KONID", false, false);
            dBTable.AddIndex(dBIndex);

            dBIndex = new DBIndex();
            dBIndex._name = "PK_ZOO_ZapytaniaOfertoweOdpowiedzi";
            dBIndex._is_unique = true;
            dBIndex._is_primary_key = true;
            dBIndex._is_clustered = true;
            dBIndex._is_constraint = true;
            dBIndex.AddField(1, "ZOO_ID", false, false);
            dBTable.AddIndex(dBIndex);

            //CHECK CONSTRAINTS 
            DBCheckConstraint dBCheckConstraint = new DBCheckConstraint();
            //FOREIGN KEYS 
            DBForeignKey dBForeignKey = new DBForeignKey();
            dBForeignKey = new DBForeignKey();
            // ZOO_KONID must match an existing KON_ID, and ZOO_ZOLID below must match an existing
            // ZOL_ID. Both referenced rows therefore have to exist before a response row is
            // inserted.
            dBForeignKey._name = "FK_ZOO_ZapytaniaOfertoweOdpowiedzi_KON_Kontrahenci";
            dBForeignKey._parent_column = "ZOO_KONID";
            dBForeignKey._referenced_object = "KON_Kontrahenci";
            dBForeignKey._referenced_column = "KON_ID";
            dBTable.AddForeignKey(dBForeignKey);

            dBForeignKey = new DBForeignKey();
            dBForeignKey._name = "FK_ZOO_ZapytaniaOfertoweOdpowiedzi_ZOL_ZapytaniaOfertoweLinijki";
            dBForeignKey._parent_column = "ZOO_ZOLID";
            dBForeignKey._referenced_object = "ZOL_ZapytaniaOfertoweLinijki";
            dBForeignKey._referenced_column = "ZOL_ID";
            dBTable.AddForeignKey(dBForeignKey);


            return dBTable;
        }
    }
}
