/*
 * Defines SXD_SSGXRAD, which joins SSG_StanowiskaSprzedazyGrupy rows to RAD_RaportyDevEx rows and
 * stores output settings for each link. One static factory builds a new DBTable on each call. The
 * table has eight columns, two lookup indexes, a clustered primary key, a check that the key is
 * positive, and two foreign keys.
 */
namespace GarleVia
{
    public class T_SXD
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable(); 
            table._Name = "SXD_SSGXRAD";

             DBColumn col;

             col = new DBColumn();
             col._name = "SXD_ID";
             col._type = DBTypes.INT;
             col._is_nullable = false;
             col._friendly_name = "Indeks";
             col._description = "Indeks powiązania grup stanowisk sprzedaży z raportami";
             table.AddColumn(col);

             col = new DBColumn();
             // SMALLINT, and the source of the foreign key to SSG_ID, so the two types must match
             // for that constraint to be created.
             col._name = "SXD_SSGID";
             col._type = DBTypes.SMALLINT;
             col._is_nullable = false;
             col._friendly_name = "Grupa";
             col._description = "Grupa stanowisk sprzedaży";
             table.AddColumn(col);

             col = new DBColumn();
             col._name = "SXD_RADID";
             col._type = DBTypes.INT;
             col._is_nullable = false;
             col._friendly_name = "Raport";
             col._description = "Wskazanie raportu drukowanego na koniec zmiany.";
             table.AddColumn(col);

             col = new DBColumn();
             // One NVARCHAR field of up to 50 characters holds a single target of the kinds the
             // description lists. No column records which kind it is, and no _is_nullable is set.
             col._name = "SXD_Zasob";
             col._type = DBTypes.NVARCHAR_50_;
             col._friendly_name = "Zasób";
             col._description = "Nazwa drukarki, na której raport ma się wydrukować. Adres email, do którego ma być wysłany raport. Katalog, do którego ma być zapisany raport.";
             table.AddColumn(col);
             
             col = new DBColumn();
             // This flag and the two that follow are independent, non-nullable BIT columns with
             // default 0. No check ties them together, so PDF and XLS may both be 1 on the same
             // row.
             col._name = "SXD_CzyPDF";
             col._type = DBTypes.BIT;
             col._is_nullable = false;
             col._default_value = "((0))";
             col._friendly_name = "PDF";
             col._description = "Wysyłać lub zapisywać do pliku w postaci PDF";
             table.AddColumn(col);

             col = new DBColumn();
             col._name = "SXD_CzyXLS";
             col._type = DBTypes.BIT;
             col._is_nullable = false;
             col._default_value = "((0))";
             col._friendly_name = "XLS";
             col._description = "Wysyłać lub zapisywać do pliku w postaci XLS";
             table.AddColumn(col);

             col = new DBColumn();
             col._name = "SXD_CzyPakowac";
             col._type = DBTypes.BIT;
             col._is_nullable = false;
             col._default_value = "((0))";
             col._friendly_name = "Pakować";
             col._description = "Pakować przed wysyłką lub zapisem do pliku ZIP";
             table.AddColumn(col);


             col = new DBColumn();
             col._name = "SXD_Timestamp";
             col._type = DBTypes.TIMESTAMP;
             col._is_nullable = false;
             table.AddColumn(col);


             DBIndex idx;

             // Both lookup indexes are single-column and non-unique. No unique index covers the
             // SSGID and RADID pair, so the same group and report may be linked more than once.
             idx = new DBIndex();
             idx._name = "IX_SXD_RADID";
             idx.AddField(1, "SXD_RADID", false, false);
             table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_SXD_SSGID";
            idx.AddField(1, "SXD_SSGID", false, false);
            table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "PK_SXD_SSGXRAD";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "SXD_ID", false, false);
            table.AddIndex(idx);


            DBCheckConstraint ck;

            // With SXD_ID 0 or any negative value the check fails, so generated or inserted keys
            // must start at 1.
            ck = new DBCheckConstraint();
            ck._name = "CK_SXD_IDWiekszeOdZera";
            ck._text = "([SXD_ID]>(0))";
            table.AddCheckConstraint(ck);


            DBForeignKey fk;

            // The constraint names here use an FK_CD_SXR prefix, while the table and columns use
            // SXD. Anything that looks these constraints up by name must use these exact strings.
            fk = new DBForeignKey();
            fk._name = "FK_CD_SXR_SSGXRAD_RAD_RaportyDevEx";
            fk._parent_column = "SXD_RADID";
            fk._referenced_object = "RAD_RaportyDevEx";
            fk._referenced_column = "RAD_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_SXR_SSGXRAD_SSG_StanowiskaSprzedazyGrupy";
            fk._parent_column = "SXD_SSGID";
            fk._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            fk._referenced_column = "SSG_ID";
            table.AddForeignKey(fk);

            return table;
        }
    }
}
