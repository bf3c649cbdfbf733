namespace ExportDoFK
{
    /// <summary>
    /// Declares no members of its own, so all behaviour comes from the base class.
    /// </summary>
    public class ExportFKInfoMedicaSyvafen
        : ExportFKAbstrakcyjna
    {
    }
}
