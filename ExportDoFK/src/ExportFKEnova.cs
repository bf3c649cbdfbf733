namespace ExportDoFK
{
    /// <summary>
    /// File for Enova (TSFID 20): the Enova text file of ExportFKEnovaTXT.
    /// </summary>
    public class ExportFKEnova : ExportFKEnovaTXT
    {
    }
}
