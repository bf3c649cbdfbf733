using TortaDor;

namespace GarleVia
{
    public class T_CZP
    {
        /// <summary>
        /// Builds the staff working time table: one row per operator shift at a sales station, tied
        /// to a sales document.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "CZP_CzasPracy";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            // Not an identity column; the caller supplies the key.
            q3._name = "CZP_ID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CZP_OPRID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CZP_SSPID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Required. Every shift row must point at an existing sales document header through
            // the foreign key below.
            q3._name = "CZP_DSNID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Optional. When it is NULL, the foreign key on operator workstations is not checked.
            q3._name = "CZP_SPOID";
            q3._type = DBTypes.INT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CZP_DataPrzyjscia";
            q3._type = DBTypes.SMALLDATETIME;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // NULL means the shift is still open. The check constraint below accepts it until an
            // exit time is set.
            q3._name = "CZP_DataWyjscia";
            q3._type = DBTypes.SMALLDATETIME;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CZP_CzyWyslane";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((0))";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CZP_Timestamp";
            q3._type = DBTypes.TIMESTAMP;
            q3._is_nullable = false;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            // These non-unique indexes support looking up shifts by document, operator and
            // station. An operator can have many shifts.
            q4._name = "IX_CZP_DSNID";
            q4.AddField(1, "CZP_DSNID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "IX_CZP_OPRID";
            q4.AddField(1, "CZP_OPRID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "IX_CZP_SSPID";
            q4.AddField(1, "CZP_SSPID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "PK_CZP_CzasPracy";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "CZP_ID", false, false);
            q1.AddIndex(q4);


            DBCheckConstraint q6 = new DBCheckConstraint();
            q6 = new DBCheckConstraint();
            // An exit time must not be earlier than the entry time. An equal time is allowed, e.g.
            // entry and exit both at 08:00 give a zero-length shift. SMALLDATETIME rounds to the
            // minute, so exits within the same minute also pass. An open shift (exit NULL) always
            // passes.
            q6._name = "CK_CZP_WyjsciePoPrzyjsciu";
            q6._text = "([CZP_DataWyjscia] IS NULL OR [CZP_dataWyjscia]>=[CZP_DataPrzyjscia])";
            q1.AddCheckConstraint(q6);


            DBForeignKey q7 = new DBForeignKey();
            q7 = new DBForeignKey();
            q7._name = "FK_CZP_CzasPracy_DSN_DokumentySprzedazyNaglowki";
            q7._parent_column = "CZP_DSNID";
            q7._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            q7._referenced_column = "DSN_ID";
            q1.AddForeignKey(q7);
            q7 = new DBForeignKey();
            q7._name = "FK_CZP_CzasPracy_OPR_Operatorzy";
            q7._parent_column = "CZP_OPRID";
            q7._referenced_object = "OPR_Operatorzy";
            q7._referenced_column = "OPR_ID";
            q1.AddForeignKey(q7);
            q7 = new DBForeignKey();
            q7._name = "FK_CZP_CzasPracy_SPO_StanowiskaPracyOperatorow";
            q7._parent_column = "CZP_SPOID";
            q7._referenced_object = "SPO_StanowiskaPracyOperatorow";
            q7._referenced_column = "SPO_ID";
            q1.AddForeignKey(q7);
            q7 = new DBForeignKey();
            q7._name = "FK_CZP_CzasPracy_SSP_StanowiskaSprzedazy";
            q7._parent_column = "CZP_SSPID";
            q7._referenced_object = "SSP_StanowiskaSprzedazy";
            q7._referenced_column = "SSP_ID";
            q1.AddForeignKey(q7);



            return q1;


        }


    }
}
