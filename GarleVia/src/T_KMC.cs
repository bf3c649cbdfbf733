namespace GarleVia
{
    /// <summary>
    /// Defines KMC_KomunikacjaCzasy, the communication time windows for a venue or workstation
    /// (KMS). One object can have several windows.
    /// </summary>
    public class T_KMC
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KMC_KomunikacjaCzasy";

            // Kolumny
            DBColumn pr = new DBColumn();
            pr = new DBColumn();
            pr._name = "KMC_ID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            pr._column_prefix = DBColumnPrefixes.HIDE;
            pr._friendly_name = "Indeks";
            pr._description = "Indeks w tabeli czasów komunikacji";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KMC_KMSID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            pr._friendly_name = "Obiekt";
            pr._description = "Lokal lub stanowisko którego definicja czasu komunikacji dotyczy";
            t.AddColumn(pr);

            // SMALLDATETIME rounds to the minute. No check ensures Start is before Stop.
            pr = new DBColumn();
            pr._name = "KMC_Start";
            pr._type = DBTypes.SMALLDATETIME;
            pr._is_nullable = false;
            pr._friendly_name = "Start";
            pr._description = "Czas rozpoczęcia komunikacji";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KMC_Stop";
            pr._type = DBTypes.SMALLDATETIME;
            pr._is_nullable = false;
            pr._friendly_name = "Stop";
            pr._description = "Czas zakończenia komunikacji";
            t.AddColumn(pr);

            // The interval is in minutes, with no check that it is positive. For example, a window
            // from 08:00 to 09:00 with an interval of 15 gives runs at 08:00, 08:15, 08:30, 08:45
            // and 09:00, if both ends are included.
            pr = new DBColumn();
            pr._name = "KMC_InterwalMinut";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            pr._friendly_name = "Interwal";
            pr._description = "Interwał minutowy między kolejnymi komunikacjami";
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_KMC_KomunikacjaCzasy";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "KMC_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            // This is the only link to KMS. There is no separate index on KMC_KMSID, so finding an
            // object's windows requires a scan.
            fk = new DBForeignKey();
            fk._name = "FK_KMC_KomunikacjaCzasy_KMS_KomunikacjaSterowanie";
            fk._parent_column = "KMC_KMSID";
            fk._referenced_object = "KMS_KomunikacjaSterowanie";
            fk._referenced_column = "KMS_ID";
            t.AddForeignKey(fk);


            return t;
        }
    }
}
