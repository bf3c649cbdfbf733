namespace ExportDoFK.MelrevanCDNXL
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PosFifoClient : System.ServiceModel.ClientBase<ExportDoFK.MelrevanCDNXL.IPosFifo>, ExportDoFK.MelrevanCDNXL.IPosFifo {
        
        public PosFifoClient() {
        }
        
        public PosFifoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PosFifoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PosFifoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PosFifoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPAnagRes DodajNagPA(ExportDoFK.MelrevanCDNXL.icKomPAnag komPAnag) {
            return base.Channel.DodajNagPA(komPAnag);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPAelemRes DodajElemPA(ExportDoFK.MelrevanCDNXL.icKomPAelem komPAelem) {
            return base.Channel.DodajElemPA(komPAelem);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPAplatRes DodajPlatPA(ExportDoFK.MelrevanCDNXL.icKomPAplat komPAplat) {
            return base.Channel.DodajPlatPA(komPAplat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPApromoRes DodajPromoPA(ExportDoFK.MelrevanCDNXL.icKomPApromo komPApromo) {
            return base.Channel.DodajPromoPA(komPApromo);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPAelemRes[] DodajElementyPA(ExportDoFK.MelrevanCDNXL.icKomPAelem[] komPAelem) {
            return base.Channel.DodajElementyPA(komPAelem);
        }
        
        public ExportDoFK.MelrevanCDNXL.tabPOSelem[] GetPOSelemByID(int PosID) {
            return base.Channel.GetPOSelemByID(PosID);
        }
        
        public ExportDoFK.MelrevanCDNXL.tabPOSelem[] GetPOSelemByIDnag(int PonID) {
            return base.Channel.GetPOSelemByIDnag(PonID);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomMAGnagRes DodajNagMAG(ExportDoFK.MelrevanCDNXL.icKomMAGnag komMAGnag) {
            return base.Channel.DodajNagMAG(komMAGnag);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomMAGelemRes DodajElemMAG(ExportDoFK.MelrevanCDNXL.icKomMAGelem komMAGelem) {
            return base.Channel.DodajElemMAG(komMAGelem);
        }
        
        public ExportDoFK.MelrevanCDNXL.tabMAGelem[] GetMAGelemByIDnag(int PmnID) {
            return base.Channel.GetMAGelemByIDnag(PmnID);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomRKnagRes DodajNagRK(ExportDoFK.MelrevanCDNXL.icKomKASAnag komKASAnag) {
            return base.Channel.DodajNagRK(komKASAnag);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomRKelemRes DodajElemRK(ExportDoFK.MelrevanCDNXL.icKomKASAelem komKASAelem) {
            return base.Channel.DodajElemRK(komKASAelem);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPAstatus[] StatusPAwgID(ExportDoFK.MelrevanCDNXL.icKomJakiStatusPAid stat) {
            return base.Channel.StatusPAwgID(stat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomPAstatus[] StatusPAwgNR(ExportDoFK.MelrevanCDNXL.icKomJakiStatusPAnr stat) {
            return base.Channel.StatusPAwgNR(stat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomMAGstatus[] StatusMAGwgID(ExportDoFK.MelrevanCDNXL.icKomJakiStatusMAGid stat) {
            return base.Channel.StatusMAGwgID(stat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomMAGstatus[] StatusMAGwgNR(ExportDoFK.MelrevanCDNXL.icKomJakiStatusMAGnr stat) {
            return base.Channel.StatusMAGwgNR(stat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomRKstatus[] StatusRKwgID(ExportDoFK.MelrevanCDNXL.icKomJakiStatusRKid stat) {
            return base.Channel.StatusRKwgID(stat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomRKstatus[] StatusRKwgNR(ExportDoFK.MelrevanCDNXL.icKomJakiStatusRKnr stat) {
            return base.Channel.StatusRKwgNR(stat);
        }
        
        public ExportDoFK.MelrevanCDNXL.icKomTWRstan TowarStan(ExportDoFK.MelrevanCDNXL.icKomTWRpytaj towar) {
            return base.Channel.TowarStan(towar);
        }
    }
}
