/*
 * Builds and returns a new DBTable for KRM_KierunkiRozchodowMagazynowych. It has an INT key, a
 * fixed-length symbol, a name, a long text and a timestamp, and every column but the timestamp has
 * a _friendly_name and a _description. Only the clustered primary key on KRM_ID is added. There
 * are no other indexes, check constraints or foreign keys.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_KRM
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "KRM_KierunkiRozchodowMagazynowych";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KRM_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = @"Identyfikator kierunku rozchodów magazynowych";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KRM_Skrot";
            // NCHAR_10_ is fixed length, so a stored symbol such as "MAG" comes back padded with
            // spaces to ten characters. This matters when the value is compared or shown.
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = @"Skrót nazwy kierunku rozchodów magazynowych.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KRM_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = @"Nazwa kierunku rozchodów magazynowych.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KRM_Opis";
            // KRM_Opis is the only column here that leaves _is_nullable unset and takes DBColumn's
            // default. The other four are not nullable.
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            column._description = @"Opis kierunku rozchodów magazynowych.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KRM_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key is the only index, and nothing makes KRM_Skrot or KRM_Nazwa unique,
            // so two rows may share the same symbol.
            index._name = "PK_KRM_KierunkiRozchodu";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KRM_ID", false, false);
            table.AddIndex(index);
            #endregion
            #region Check Constraints
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            #endregion
            #region Foreign Keys 
            DBForeignKey foreignKey = new DBForeignKey();
            #endregion

            return table;
        }
    }
}
