using TortaDor;

namespace GarleVia
{
    public class T_DWL
    {
        /// <summary>
        /// Builds the line table of rental documents; each line belongs to one header from DWN.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "DWL_DokumentyWypozyczeniaLinijki";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            q3._name = "DWL_ID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Required, and checked against the header table by the foreign key below.
            q3._name = "DWL_DWNID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DWL_Ilosc";
            // DECIMAL(19,9) keeps nine decimals, so fractional quantities such as 0.125 are stored
            // without rounding.
            q3._type = DBTypes.DECIMAL_19_9_;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            // Required, but no foreign key is declared for it, so its value is not checked against
            // any other table.
            q3 = new DBColumn();
            q3._name = "DWL_PTMID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DWL_Opis";
            q3._type = DBTypes.NVARCHAR_50_;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            // The only optional reference on the line. It has its own index but no foreign key.
            q3 = new DBColumn();
            q3._name = "DWL_DMLID";
            q3._type = DBTypes.BIGINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DWL_CzyWyslane";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            // New lines start as not sent; writers flip the flag rather than setting it on insert.
            q3._default_value = "((0))";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DWL_Timestamp";
            q3._type = DBTypes.TIMESTAMP;
            q3._is_nullable = false;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            // Not unique, so many lines can share the same DMLID, including many NULLs.
            q4._name = "IX_DWL_DMLID";
            q4.AddField(1, "DWL_DMLID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "IX_DWL_DWNID";
            q4.AddField(1, "DWL_DWNID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "PK_DWL_DokumentyWypozyczeniaLinijki";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "DWL_ID", false, false);
            q1.AddIndex(q4);


            DBCheckConstraint q6 = new DBCheckConstraint();


            DBForeignKey q7 = new DBForeignKey();
            q7 = new DBForeignKey();
            q7._name = "FK_DWL_DokumentyWypozyczeniaLinijki_DWN_DokumentyWypozyczeniaNaglowki";
            q7._parent_column = "DWL_DWNID";
            q7._referenced_object = "DWN_DokumentyWypozyczeniaNaglowki";
            q7._referenced_column = "DWN_ID";
            q1.AddForeignKey(q7);



            return q1;


        }


    }
}
