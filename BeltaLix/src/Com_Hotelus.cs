using System;
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace BeltaLix
{

    /// <summary>
	/// Mettre en place une interface COM accessible depuis l'extérieur du serveur
	/// </summary>
	[Guid("7B0B2B22-B21C-4cce-A0E2-32549DCC682C")]
    public interface Com_Hotelus
    {

        /// <summary>
        /// COM entry point whose argument order must stay as registered; Affichage is sent as the
        /// display information and must not be null.
        /// </summary>
        int CreeClefLocauxHotelus(string stArdServer, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, string stIdentifiant, ref String stCode, int iNbAction, int iDuplicata, ref string Affichage, ref string stOption);

    }
}
