using TortaDor;

namespace GarleVia
{
    public class T_FXK
    {
        /// <summary>
        /// Builds the table of discount coefficients per discount form, article category and sales
        /// station.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "FXK_FrbXKat";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            // Not an identity column, unlike KML_ID, so the caller must supply a unique key value
            // on insert.
            q3._name = "FXK_ID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q3._column_prefix = DBColumnPrefixes.HIDE;
            q3._friendly_name = "Indeks";
            q3._description = "Identyfikator tabeli rabatów zależnych od kategorii.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FXK_FRBID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q3._friendly_name = "Forma rabatowania";
            q3._description = "Identyfikator formy rabatowania.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FXK_KATID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q3._friendly_name = "Kategoria";
            q3._description = "Identyfikator kategorii artykułu.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Nullable. A row without a station holds a coefficient that is not tied to any
            // particular sales station.
            q3._name = "FXK_SSPID";
            q3._type = DBTypes.INT;
            q3._friendly_name = "Stanowisko sprzedaży";
            q3._description = "Stanowisko sprzedaży, dla którego współczynnik jest ustawiony.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FXK_Wspolczynnik";
            // DECIMAL(9,3) holds values up to 999999.999 with three decimals, e.g. 0.125. No check
            // constraint limits its sign or size.
            q3._type = DBTypes.DECIMAL_9_3_;
            q3._is_nullable = false;
            q3._friendly_name = "Współczynnik rabatu";
            q3._description = "Współczynnik rabatu dla danej kategorii.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "FXK_Timestamp";
            q3._type = DBTypes.TIMESTAMP;
            q3._is_nullable = false;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            // One coefficient per form, category and station. SQL Server treats NULLs as equal in
            // a unique index, so each form and category pair can also have only one row with a
            // null station.
            q4._name = "IX_FXK_FrbXKat";
            q4._is_unique = true;
            q4._is_constraint = true;
            q4.AddField(1, "FXK_FRBID", false, false);
            q4.AddField(2, "FXK_KATID", false, false);
            q4.AddField(3, "FXK_SSPID", false, false);
            q1.AddIndex(q4);
            // The clustered primary key is on the surrogate ID, while the unique index above keeps
            // the business key from repeating.
            q4 = new DBIndex();
            q4._name = "PK_FXK_FrbXKat";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "FXK_ID", false, false);
            q1.AddIndex(q4);


            DBCheckConstraint q6 = new DBCheckConstraint();


            DBForeignKey q7 = new DBForeignKey();
            q7 = new DBForeignKey();
            q7._name = "FK_CD_FXK_FrbXKat_FRB_FormyRabatowania";
            q7._parent_column = "FXK_FRBID";
            q7._referenced_object = "FRB_FormyRabatowania";
            q7._referenced_column = "FRB_ID";
            q1.AddForeignKey(q7);
            q7 = new DBForeignKey();
            q7._name = "FK_CD_FXK_FrbXKat_KAT_Kategorie";
            q7._parent_column = "FXK_KATID";
            q7._referenced_object = "KAT_Kategorie";
            q7._referenced_column = "KAT_ID";
            q1.AddForeignKey(q7);
            // A null FXK_SSPID is not checked against the station table, so rows without a station
            // still pass this key.
            q7 = new DBForeignKey();
            q7._name = "FK_CD_FXK_FrbXKat_SSP_StanowiskaSprzedazy";
            q7._parent_column = "FXK_SSPID";
            q7._referenced_object = "SSP_StanowiskaSprzedazy";
            q7._referenced_column = "SSP_ID";
            q1.AddForeignKey(q7);



            return q1;


        }


    }
}
