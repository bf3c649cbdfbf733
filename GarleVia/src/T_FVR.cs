/*
 * Builds and returns a new DBTable for FVR_FakturyVATRejestry: ten columns with friendly names and
 * Polish descriptions, a lookup index on the type column and a unique symbol index. It also adds a
 * clustered primary key on FVR_ID, a check that keeps that ID positive, and a foreign key to
 * FVT_FakturyVATRejestryTypy.
 */
namespace GarleVia
{
    public class T_FVR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "FVR_FakturyVATRejestry";


            // FVR_ID is the only column with the HIDE prefix here. FVR_Timestamp gets neither a
            // prefix nor a friendly name.
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FVR_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Identyfikator rejestru faktur VAT";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_Skrot";
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = "Symbo/skrót nazwy rejestru faktur VAT.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = "Nazwa rejestru faktur VAT.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_FVTID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Typ";
            column._description = "Typ rejestru faktur.";
            table.AddColumn(column);
            // FVR_MaskaNumeracji is required, while FVR_MaskaNumeracjiKorekty does not set
            // _is_nullable to false. Both are NVARCHAR_50_ strings, and this definition does not
            // check their format.
            column = new DBColumn();
            column._name = "FVR_MaskaNumeracji";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Maska numeracji";
            column._description = " Określa metodę numeracji faktur w rejestrze.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_MaskaNumeracjiKorekty";
            column._type = DBTypes.NVARCHAR_50_;
            column._friendly_name = "Maska numeracji korekt";
            column._description = " Określa metodę numeracji faktur korygujących w rejestrze.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            column._description = "Opis rejestru faktur VAT.";
            table.AddColumn(column);
            // Both numbering flags default to 0 when omitted. Per their descriptions, one restarts
            // numbering each month and the other numbers separately for each sales station.
            // Because they are separate BIT columns, both can be set at once.
            column = new DBColumn();
            column._name = "FVR_CzyZerowanieMiesieczne";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Zerowanie miesięczne";
            column._description = "Czy numeracja w rejestrze zaczyna się z początkiem każdego miesiąca.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_CZyNumeracjaWedlugPunktowSprzedazy";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Numeracja wg stanowisk sprzed.";
            column._description = "Czy numeracja prowadzona jest oddzielnie dla każdego stanowiska sprzedaży.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FVR_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            // This non-unique lookup index is on FVR_FVTID, the column that the foreign key below
            // ties to FVT_FakturyVATRejestryTypy.
            index = new DBIndex();
            index._name = "IX_FVR_FVTID";
            index.AddField(1, "FVR_FVTID", false, false);
            table.AddIndex(index);
            // Only the symbol is kept unique. FVR_Nazwa has no unique index here, so two rows may
            // share a name but not a symbol.
            index = new DBIndex();
            index._name = "IX_FVR_UnikalnySkrot";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "FVR_Skrot", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_FVR_FakturyVATRejestry";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FVR_ID", false, false);
            table.AddIndex(index);
            // The check keeps FVR_ID at 1 or above, so an ID of 0 or a negative ID is refused.
            DBCheckConstraint constraint = new DBCheckConstraint();
            constraint = new DBCheckConstraint();
            constraint._name = "CK_FVR_IDWiekszeOdZera";
            constraint._text = "([FVR_ID]>(0))";
            table.AddCheckConstraint(constraint);
            // FVR_FVTID is non-nullable, so every row must name a type that exists as FVT_ID in
            // the referenced table.
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FVR_FakturyVATRejestry_FVT_FakturyVATRejestryTypy";
            foreignKey._parent_column = "FVR_FVTID";
            foreignKey._referenced_object = "FVT_FakturyVATRejestryTypy";
            foreignKey._referenced_column = "FVT_ID";
            table.AddForeignKey(foreignKey);
            return table;
        }
    }
}
