namespace ExportDoFK
{
    /// <summary>
    /// File for Symfonia Handel 2009 (TSFID 39): the Symfonia transaction text of ExportFKSymfonia3.
    /// </summary>
    public class ExportFKSymfoniaHandel2009 : ExportFKSymfonia3
    {
    }
}
