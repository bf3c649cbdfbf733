/*
 * Declares the COM-visible contract that ComServeurEAC implements, with a fixed Guid for
 * registration: key creation, duplication, future-key calculation and deletion, each returning an
 * integer status and, except deletion, delivering the key through a ref string.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace BeltaLix
{

    /// <summary>
	/// Mettre en place une interface COM accessible depuis l'extérieur du serveur
	/// </summary>
	[Guid("1739AF33-1B8C-4740-AC8D-6BCFBD2CB7C3")]
    public interface Com_ServeurEAC
    {

        int CreeClefLocaux(string stNomServeur, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, string stIdentifiant, ref String stClef, int Application, ref string Param);
        /// <summary>
        /// Same parameters as the previous overload minus the trailing ref Param; COM interop
        /// exports overloads under decorated names.
        /// </summary>
        int CreeClefLocaux(string stNomServeur, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, string stIdentifiant, ref String stClef, int Application);
        int DupliquerClef(string stNomServeur, string stNomHotel, string stIdentifiant, ref String stClef, int Application, ref string Param);
        int ClefFuture(string stNomServeur, string stNomHotel, string stLocaux, System.DateTime dJour, int lDuree, ref String stClef, int Application, ref string Param);
        int DetruireClef(string stNomServeur, string stNomHotel, string stIdentifiant, int Application, ref string Param);

    }
}
