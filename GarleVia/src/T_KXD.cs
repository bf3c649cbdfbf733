/*
 * Builds the DBTable description of KXD_KonXKonDoFV: an INT key, two required customer references
 * and a rowversion column. It adds the clustered primary key on KXD_ID and two foreign keys into
 * KON_Kontrahenci, and CreateTable returns the result.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    /// <summary>
    /// Pairs two customers in the customer table: KXD_KONID and the customer KXD_KONIDDoFV assigned
    /// to it for VAT invoices.
    /// </summary>
    public class T_KXD
    {
        public static DBTable CreateTable()
        {

            DBTable TableKXD = new DBTable();
            TableKXD._Name = "KXD_KonXKonDoFV";

            DBColumn ColumnKXD = new DBColumn();

            ColumnKXD = new DBColumn();
            ColumnKXD._name = "KXD_ID";
            ColumnKXD._type = DBTypes.INT;
            ColumnKXD._is_nullable = false;
            TableKXD.AddColumn(ColumnKXD);
            ColumnKXD = new DBColumn();
            // No unique index covers KXD_KONID, so one customer can have several rows, and no
            // check stops KXD_KONID and KXD_KONIDDoFV from naming the same customer.
            ColumnKXD._name = "KXD_KONID";
            ColumnKXD._type = DBTypes.INT;
            ColumnKXD._is_nullable = false;
            TableKXD.AddColumn(ColumnKXD);
            ColumnKXD = new DBColumn();
            ColumnKXD._name = "KXD_KONIDDoFV";
            ColumnKXD._type = DBTypes.INT;
            ColumnKXD._is_nullable = false;
            TableKXD.AddColumn(ColumnKXD);
            ColumnKXD = new DBColumn();
            ColumnKXD._name = "KXD_Timestamp";
            // Rowversion set by the server on each insert and update.
            ColumnKXD._type = DBTypes.TIMESTAMP;
            ColumnKXD._is_nullable = false;
            TableKXD.AddColumn(ColumnKXD);

            DBIndex IndexKXD = new DBIndex();

            IndexKXD = new DBIndex();
            // The primary key is the only index; neither customer column has an index of its own.
            IndexKXD._name = "PK_KXD_KonXKonDoFV";
            IndexKXD._is_unique = true;
            IndexKXD._is_primary_key = true;
            IndexKXD._is_clustered = true;
            IndexKXD._is_constraint = true;
            IndexKXD.AddField(1, "KXD_ID", false, false);
            TableKXD.AddIndex(IndexKXD);

            // This table declares no check constraints.
            DBCheckConstraint CheckKXD = new DBCheckConstraint();


            DBForeignKey ForeignKeyKXD = new DBForeignKey();

            ForeignKeyKXD = new DBForeignKey();
            // Both required columns must hold an existing KON_ID.
            ForeignKeyKXD._name = "FK_KXD_KonXKonDoFV_KON_Kontrahenci";
            ForeignKeyKXD._parent_column = "KXD_KONID";
            ForeignKeyKXD._referenced_object = "KON_Kontrahenci";
            ForeignKeyKXD._referenced_column = "KON_ID";
            TableKXD.AddForeignKey(ForeignKeyKXD);
            ForeignKeyKXD = new DBForeignKey();
            // Both columns reference KON_Kontrahenci, so the second key takes a numeric suffix to
            // keep constraint names unique.
            ForeignKeyKXD._name = "FK_KXD_KonXKonDoFV_KON_Kontrahenci1";
            ForeignKeyKXD._parent_column = "KXD_KONIDDoFV";
            ForeignKeyKXD._referenced_object = "KON_Kontrahenci";
            ForeignKeyKXD._referenced_column = "KON_ID";
            TableKXD.AddForeignKey(ForeignKeyKXD);

            return TableKXD;
        }
    }
}
