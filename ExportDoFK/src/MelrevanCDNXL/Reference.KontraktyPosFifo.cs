// The rest of the service reference to the POS FIFO service (icWcfPosFifo) that PosFifoClient names: the contract
// IPosFifo and its data contracts, with the members ExportFKCDNXLMelrevan sets or reads.
// Members the code does not touch travel in ExtensionData.
namespace ExportDoFK.MelrevanCDNXL
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// ConfigurationName must equal the contract value of the client endpoint in the application
    /// configuration, or the channel finds no endpoint. No Namespace is set, so WCF builds the SOAP
    /// actions from its default contract namespace and each method name. Renaming a method changes
    /// the action the service must match.
    /// </summary>
    [ServiceContract(ConfigurationName = "MelrevanCDNXL.IPosFifo")]
    public interface IPosFifo
    {
        /// <summary>
        /// Only IDnag of the returned header result is declared; everything else the service
        /// answers is kept unread in ExtensionData.
        /// </summary>
        [OperationContract] icKomPAnagRes DodajNagPA(icKomPAnag komPAnag);
        [OperationContract] icKomPAelemRes DodajElemPA(icKomPAelem komPAelem);
        [OperationContract] icKomPAplatRes DodajPlatPA(icKomPAplat komPAplat);
        [OperationContract] icKomPApromoRes DodajPromoPA(icKomPApromo komPApromo);
        /// <summary>
        /// Takes an array of the same element contract that DodajElemPA sends singly and returns an
        /// array of result objects; an empty array is sent as an empty element.
        /// </summary>
        [OperationContract] icKomPAelemRes[] DodajElementyPA(icKomPAelem[] komPAelem);
        /// <summary>
        /// Parameter names such as PosID and PonID become element names in the request body, so
        /// renaming them breaks the call even though C# callers still compile.
        /// </summary>
        [OperationContract] tabPOSelem[] GetPOSelemByID(int PosID);
        [OperationContract] tabPOSelem[] GetPOSelemByIDnag(int PonID);
        [OperationContract] icKomMAGnagRes DodajNagMAG(icKomMAGnag komMAGnag);
        [OperationContract] icKomMAGelemRes DodajElemMAG(icKomMAGelem komMAGelem);
        [OperationContract] tabMAGelem[] GetMAGelemByIDnag(int PmnID);
        /// <summary>
        /// The RK header takes an icKomKASAnag request but answers with icKomRKnagRes; the two
        /// names differ on the wire and both must keep their DataContract Name.
        /// </summary>
        [OperationContract] icKomRKnagRes DodajNagRK(icKomKASAnag komKASAnag);
        [OperationContract] icKomRKelemRes DodajElemRK(icKomKASAelem komKASAelem);
        /// <summary>
        /// Each status query takes a request object rather than a bare number. Of these request
        /// types only the PA and MAG ID variants declare DokID, so NR and RK requests built in code
        /// carry no declared values.
        /// </summary>
        [OperationContract] icKomPAstatus[] StatusPAwgID(icKomJakiStatusPAid stat);
        [OperationContract] icKomPAstatus[] StatusPAwgNR(icKomJakiStatusPAnr stat);
        [OperationContract] icKomMAGstatus[] StatusMAGwgID(icKomJakiStatusMAGid stat);
        [OperationContract] icKomMAGstatus[] StatusMAGwgNR(icKomJakiStatusMAGnr stat);
        [OperationContract] icKomRKstatus[] StatusRKwgID(icKomJakiStatusRKid stat);
        [OperationContract] icKomRKstatus[] StatusRKwgNR(icKomJakiStatusRKnr stat);
        [OperationContract] icKomTWRstan TowarStan(icKomTWRpytaj towar);
    }

    /// <summary>Base of the data contracts below: what the service sends beyond the members named here is kept.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public abstract class KontraktPosFifo : IExtensibleDataObject
    {
        /// <summary>
        /// The serializer fills this when a response holds elements that no DataMember claims, and
        /// writes them back when the same object is sent again; a newly constructed object has none
        /// to send. It carries no DataMember, so it is never serialized as an element of its own.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>
    /// With no Order on the members, the serializer writes them alphabetically by name, which is
    /// why the properties are listed that way; a new member lands in that order wherever it is
    /// declared.
    /// </summary>
    [DataContract(Name = "icKomPAelem", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public class icKomPAelem : KontraktPosFifo
    {
        /// <summary>
        /// No member is IsRequired, so an element missing from a message reads as null for strings
        /// and 0 for the decimal and int members.
        /// </summary>
        [DataMember] public string DokPosNr { get; set; }
        [DataMember] public decimal Ilosc { get; set; }
        [DataMember] public string KasaID { get; set; }
        [DataMember] public decimal Koszt { get; set; }
        [DataMember] public int MagID { get; set; }
        [DataMember] public int Pozycja { get; set; }
        [DataMember] public decimal StawkaVat { get; set; }
        [DataMember] public string TwrKod { get; set; }
        [DataMember] public decimal Wartosc { get; set; }
        [DataMember] public decimal WartoscNetto { get; set; }
    }

    /// <summary>
    /// Kurs and Wartosc are decimal, which travels as xs:decimal, so a value such as 4.3210 keeps
    /// every digit instead of passing through binary floating point.
    /// </summary>
    [DataContract(Name = "icKomPAplat", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public class icKomPAplat : KontraktPosFifo
    {
        [DataMember] public string DokPosID { get; set; }
        [DataMember] public string KasaID { get; set; }
        [DataMember] public decimal Kurs { get; set; }
        [DataMember] public int MagID { get; set; }
        [DataMember] public string Typ { get; set; }
        [DataMember] public string Waluta { get; set; }
        [DataMember] public decimal Wartosc { get; set; }
    }

    [DataContract(Name = "icKomPAnagRes", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public class icKomPAnagRes : KontraktPosFifo
    {
        /// <summary>
        /// If the response omits IDnag it reads as 0, the int default.
        /// </summary>
        [DataMember] public int IDnag { get; set; }
    }

    /// <summary>
    /// Shaped like icKomJakiStatusMAGid but kept as a separate class because the wire Name differs;
    /// merging the two would change what the service receives.
    /// </summary>
    [DataContract(Name = "icKomJakiStatusPAid", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public class icKomJakiStatusPAid : KontraktPosFifo
    {
        [DataMember] public int DokID { get; set; }
    }

    [DataContract(Name = "icKomJakiStatusMAGid", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")]
    public class icKomJakiStatusMAGid : KontraktPosFifo
    {
        [DataMember] public int DokID { get; set; }
    }

    /// <summary>
    /// These contracts declare no members, so every field they hold is reachable only through
    /// ExtensionData, and an instance built locally serializes as an empty element.
    /// </summary>
    [DataContract(Name = "icKomPAelemRes", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomPAelemRes : KontraktPosFifo { }
    [DataContract(Name = "icKomPAplatRes", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomPAplatRes : KontraktPosFifo { }
    [DataContract(Name = "icKomPApromo", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomPApromo : KontraktPosFifo { }
    [DataContract(Name = "icKomPApromoRes", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomPApromoRes : KontraktPosFifo { }
    [DataContract(Name = "icKomPAstatus", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomPAstatus : KontraktPosFifo { }
    [DataContract(Name = "icKomMAGstatus", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomMAGstatus : KontraktPosFifo { }
    [DataContract(Name = "icKomRKstatus", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomRKstatus : KontraktPosFifo { }
    [DataContract(Name = "icKomRKnagRes", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomRKnagRes : KontraktPosFifo { }
    [DataContract(Name = "icKomRKelemRes", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomRKelemRes : KontraktPosFifo { }
    [DataContract(Name = "icKomKASAnag", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomKASAnag : KontraktPosFifo { }
    [DataContract(Name = "icKomKASAelem", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomKASAelem : KontraktPosFifo { }
    [DataContract(Name = "icKomJakiStatusPAnr", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomJakiStatusPAnr : KontraktPosFifo { }
    [DataContract(Name = "icKomJakiStatusMAGnr", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomJakiStatusMAGnr : KontraktPosFifo { }
    [DataContract(Name = "icKomJakiStatusRKid", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomJakiStatusRKid : KontraktPosFifo { }
    [DataContract(Name = "icKomJakiStatusRKnr", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomJakiStatusRKnr : KontraktPosFifo { }
    [DataContract(Name = "icKomTWRpytaj", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomTWRpytaj : KontraktPosFifo { }
    [DataContract(Name = "icKomTWRstan", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class icKomTWRstan : KontraktPosFifo { }
    /// <summary>
    /// Returned as an array by GetMAGelemByIDnag, so each row's content is likewise kept only in
    /// ExtensionData.
    /// </summary>
    [DataContract(Name = "tabMAGelem", Namespace = "http://schemas.datacontract.org/2004/07/icWcfPosFifo")] public class tabMAGelem : KontraktPosFifo { }
}
