namespace ExportDoFK
{
    /// <summary>
    /// File for Rewizor nexo (TSFID 44): the EDI++ file of ExportFKInsert, which InsERT's systems import.
    /// </summary>
    public class ExportFKRewizorNexo : ExportFKInsert
    {
    }
}
