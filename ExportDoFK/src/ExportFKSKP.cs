namespace ExportDoFK
{
    /// <summary>
    /// Export for SKP (TSFID 4, and 40 with the parameter "SKP"): the invoices (kinds 200-203, the
    /// form's filter) as XML without the schema; the form asks for an .xml file.
    /// </summary>
    public class ExportFKSKP : ExportFKXMLBezSchematu
    {
    }
}
