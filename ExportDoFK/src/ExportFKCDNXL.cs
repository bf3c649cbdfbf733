namespace ExportDoFK
{
    /// <summary>
    /// File for CDN XL (TSFID 18 and 28): the standard postings as XML with their schema, as
    /// ExportFKXML writes them (the web-service variant is ExportFKCDNXLMelrevan).
    /// </summary>
    public class ExportFKCDNXL : ExportFKXML
    {
    }
}
