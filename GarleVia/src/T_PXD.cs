
/*
 * Builds the DBTable description of PXD_PosXDsn, which links a row of POS_Posilki to a row of
 * DSN_DokumentySprzedazyNaglowki. Each link carries a person count, a count of halves, a time, a
 * portion size and a variant. CreateTable adds ten columns, indexes on both link columns, and a
 * clustered primary key on PXD_ID. It also adds one check on the person count and two foreign
 * keys. The PXD_ID key is separate from the link columns, so the same meal and document pair can
 * appear in more than one row.
 */
namespace GarleVia
{
  public class T_PXD
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "PXD_PosXDsn"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "PXD_ID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Identyfikator tabeli powiązań nagłówków dokumentów sprzedaży z posiłkami";
      Structure.AddColumn(one_column);
      
      // TINYINT limits meal ids to 0 through 255. The foreign key below requires each value to
      // exist as POS_ID in POS_Posilki.
      one_column = new DBColumn();
      one_column._name = "PXD_POSID"; //1
      one_column._type = DBTypes.TINYINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Posiłek";
      one_column._description = "Identyfikator posiłku, relacja do tabeli POSilki"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PXD_DSNID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Dokument";
      one_column._description = "Identyfikator dokumentu sprzedaży, relacja do tabeli DokumentySprzedazyNaglowki"; //4
      Structure.AddColumn(one_column);
      
      // DECIMAL_9_3_ names three fractional digits, so a fractional person count such as 1.5 can
      // be stored. The check below rejects negative values.
      one_column = new DBColumn();
      one_column._name = "PXD_IloscOsobNaPosilek"; //1
      one_column._type = DBTypes.DECIMAL_9_3_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Ilość osób";
      one_column._description = "Ilość osób na 1 posiłek"; //4
      Structure.AddColumn(one_column);
      
      // PXD_IloscPolowek defaults to 0 but leaves _is_nullable at the DBColumn default.
      one_column = new DBColumn();
      one_column._name = "PXD_IloscPolowek"; //1
      one_column._type = DBTypes.INT; //2
      one_column._default_value = "((0))";//default
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PXD_CzasOperacji"; //1
      one_column._type = DBTypes.SMALLDATETIME; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "(((2000)-(1))-(1))";//default
      Structure.AddColumn(one_column);
      
      // Portion size and variant both default to 1, so an insert that omits them records one
      // portion of variant 1.
      one_column = new DBColumn();
      one_column._name = "PXD_WielkoscPorcji"; //1
      one_column._type = DBTypes.DECIMAL_9_3_; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((1))"; //6
      one_column._friendly_name = "Wielkość porcji";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PXD_Wariant"; //1
      one_column._type = DBTypes.TINYINT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((1))"; //6
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PXD_CzyWyslane"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PXD_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // Both link columns get their own single-field index, matching the two foreign keys declared
      // below.
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      one_index._name = "IX_PXD_DSNID";
      one_index.AddField(1, "PXD_DSNID");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "IX_PXD_POSID";
      one_index.AddField(1, "PXD_POSID");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "PK_PXD_PosXDsn";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "PXD_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      // The check allows zero, so 0 persons passes and -0.001 is rejected. The column is
      // non-nullable, so the check always receives a value.
      one_check._name = "CK_PXD_PosXDsn";
      one_check._text = "([PXD_IloscOsobNaPosilek]>=(0))";
      Structure.AddCheckConstraint(one_check);
      
      DBForeignKey one_foreign = new DBForeignKey();
      one_foreign = new DBForeignKey();
      // Each document link must name an existing DSN_ID in DSN_DokumentySprzedazyNaglowki.
      one_foreign._name = "FK_PXD_PosXDsn_DSN_DokumentySprzedazyNaglowki";
      one_foreign._parent_column = "PXD_DSNID";
      one_foreign._referenced_object = "DSN_DokumentySprzedazyNaglowki";
      one_foreign._referenced_column = "DSN_ID";
      Structure.AddForeignKey(one_foreign);
      
      one_foreign = new DBForeignKey();
      // The referenced object string POS_Posilki is what is used to resolve the target table. The
      // key's own name is only a label.
      one_foreign._name = "FK_PXD_PosXDsn_POS_POSilki";
      one_foreign._parent_column = "PXD_POSID";
      one_foreign._referenced_object = "POS_Posilki";
      one_foreign._referenced_column = "POS_ID";
      Structure.AddForeignKey(one_foreign);
      
      return Structure;
    }
  }
}
