/*
 * Builds a DBTable that describes DWL_DokumentyWypozyczeniaLinijki. Each row is a line of a
 * document headed in DWN_DokumentyWypozyczeniaNaglowki and holds a quantity, a required PTMID, a
 * required description and an optional DMLID. Only the header link is enforced by a foreign key.
 * DMLID is indexed but not linked, and PTMID is neither indexed nor linked.
 */
using TortaDor;

namespace GarleVia
{
    public class T_DWL
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "DWL_DokumentyWypozyczeniaLinijki";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "DWL_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // DWL_DWNID is required and indexed by the non-unique IX_DWL_DWNID, so one header can
            // have many lines.
            column._name = "DWL_DWNID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // DWL_Ilosc is required, but no check constraint limits its sign, so zero and negative
            // quantities are not rejected by this definition.
            column._name = "DWL_Ilosc";
            column._type = DBTypes.DECIMAL_19_9_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DWL_PTMID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            // DWL_Opis is required and has no default value, so every insert must supply it. An
            // empty string still satisfies the non-null rule.
            column = new DBColumn();
            column._name = "DWL_Opis";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DWL_DMLID";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);
            column = new DBColumn();
            // DWL_CzyWyslane defaults to 0 when omitted.
            column._name = "DWL_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DWL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);


            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_DWL_DMLID";
            index.AddField(1, "DWL_DMLID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_DWL_DWNID";
            index.AddField(1, "DWL_DWNID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // DWL_ID is the only field of the clustered primary key, and it has no identity flag.
            index._name = "PK_DWL_DokumentyWypozyczeniaLinijki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "DWL_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_DWL_DokumentyWypozyczeniaLinijki_DWN_DokumentyWypozyczeniaNaglowki";
            foreignKey._parent_column = "DWL_DWNID";
            foreignKey._referenced_object = "DWN_DokumentyWypozyczeniaNaglowki";
            foreignKey._referenced_column = "DWN_ID";
            table.AddForeignKey(foreignKey);



            return table;


        }


    }
}
