/*
 * Returns the definition of an AFTER INSERT trigger on KML_KomunikacjaLog that acts only when an
 * inserted row has KML_KTZID 10. It takes the latest KTZID 1 row for the same LOKNr/STANr pair as
 * the session start. If no later row for that pair has a type outside 10, 50 and 52, it records
 * the session in KMU_KomunikacjaUdana, updating the pair's row or inserting one. Either way, it
 * then sets KMS_CzyZablokowany to 1 on one unblocked KMS_KomunikacjaSterowanie row above ID
 * 1000000 for that pair.
 */
using System.Linq;

namespace LorroVia
{
    public class Trigger_KML_AfterInsert
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "Trigger_KML_AfterInsert";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // ISNULL(...,0) makes a NULL LOKNr or STANr match 0, and a new KMU row stores 0 back
            // as NULL. The stored event text gets the session length in minutes appended: a start
            // at 10:00 and a stop at 10:07 give the text plus '[7]'.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_KML_AfterInsert]
ON [dbo].[KML_KomunikacjaLog]
AFTER INSERT
AS
BEGIN
    SET NOCOUNT ON

	if exists(select 1 from INSERTED where KML_KTZID = 10)
	begin
		--print 'to jest rekord zamykajacy transmisje'
        declare @KML_LOKNr int, @KML_STANr int, @KML_Zdarzenie nvarchar(1000), @KML_DataStop smalldatetime
        select top 1 @KML_LOKNr = KML_LOKNr, @KML_STANr = KML_STANr, @KML_Zdarzenie = KML_Zdarzenie, @KML_DataStop = [KML_Data] from INSERTED 

		declare @KML_IDStart bigint, @KML_DataStart smalldatetime
		SELECT TOP 1 @KML_IDStart = KML_ID, @KML_DataStart = [KML_Data]
		FROM KML_KomunikacjaLog
		WHERE KML_ktzid = 1
			AND ISNULL(KML_LOKNr,0) = ISNULL(@KML_LOKNr,0)
			AND ISNULL(KML_STANr,0) = ISNULL(@KML_STANr,0)
		order by KML_ID desc	

		if (isnull(@KML_IDStart,0) <> 0)
        and not exists
		(
			SELECT 1
			FROM KML_KomunikacjaLog
			WHERE KML_ID > @KML_IDStart
				AND ISNULL(KML_LOKNr,0) = ISNULL(@KML_LOKNr,0)
				AND ISNULL(KML_STANr,0) = ISNULL(@KML_STANr,0)
                AND KML_KTZID not in (10,50,52)
		)	
		begin
			--print 'nie istnieja rekordy pomiedzy otwarciem i zamkieciem transmisji zatem komunikacja odbyła się poprawnie'
            declare @Minuty int
            set @Minuty = datediff(minute, @KML_DataStart,@KML_DataStop)
            set @KML_Zdarzenie = @KML_Zdarzenie + '[' + ltrim(rtrim(str(@Minuty))) +']'
			declare @KMU_ID int
			set @KMU_ID = 0
			
			select @KMU_ID = isnull(KMU_ID,0)
			from KMU_KomunikacjaUdana
			WHERE 
				ISNULL(KMU_LOKNr,0) = ISNULL(@KML_LOKNr,0)
				AND ISNULL(KMU_STANr,0) = ISNULL(@KML_STANr,0)
			
			if(@KMU_ID = 0)
			begin
				INSERT INTO KMU_KomunikacjaUdana
				(
				   [KMU_LOKNr]
				   ,[KMU_STANr]
				   ,[KMU_Data]
				   ,[KMU_Opis]
				)
				VALUES
				(
					case when ISNULL(@KML_LOKNr,0) = 0 then null else @KML_LOKNr end
				   ,case when ISNULL(@KML_STANr,0) = 0 then null else @KML_STANr end
				   ,@KML_DataStart
				   ,@KML_Zdarzenie
				)
			end
			else
			begin
				update KMU_KomunikacjaUdana set 
					[KMU_Data]= @KML_DataStart,
					KMU_Opis = @KML_Zdarzenie
				where 
					KMU_ID = @KMU_ID
			end

		end


        declare @KMS_ID int
        select top 1 @KMS_ID = KMS_ID from KMS_KomunikacjaSterowanie with (nolock) where ISNULL(KMS_LOKNr,0) = ISNULL(@KML_LOKNr,0) AND ISNULL(KMS_STANr,0) = ISNULL(@KML_STANr,0) and KMS_ID > 1000000 and KMS_CzyZablokowany = 0

        if @KMS_ID is not null
        begin
            update KMS_KomunikacjaSterowanie set KMS_CzyZablokowany = 1 where KMS_ID = @KMS_ID
        end


	end

    

END
";
            return dbObj;
        }
    }
}
