/*
 * Enums used by reservation code: a byte-sized reservation kind, a filter category and the
 * outcomes of reservation validation.
 */
using System.Net.Sockets;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Narzedzia
{
    /// <summary>
    /// Backed by byte, so a value takes one byte when stored or marshaled; None (0) is the default.
    /// </summary>
    public enum ReservationType : byte
    {
        None = 0,
        Resource = 1,
        Hotel = 2,
    }
    /// <summary>
    /// Values are implicit, from Resources = 0 to Unknown = 4.
    /// </summary>
    public enum ReservationFiltredItem
    {
        Resources,
        Intervention,
        Personel,
        Hotel,
        Unknown
    }
    /// <summary>
    /// Members are numbered implicitly from 0, so OperatorRequire = 0 and Success = 6. Adding or
    /// reordering members shifts the numbers of every later member, which breaks any stored integer
    /// values.
    /// </summary>
    public enum ReservationValidationResult
    {
        OperatorRequire,
        ResourceNotInOpenHour,
        CustomerRquire,
        MissingCyteNexGuestSelection,
        BeginDateLessThenToday,
        EndDateLessThenBeginDate,
        Success,
        UnknownResult,
        CheckInDateLessThenToday,
        CheckOutDateLessThenCheckInDate,
        CheckInDateLessThenBeginDate,
        EndDateLessThenCheckOutDate,
        EndDateLessThenCheckInDate,
        BeginDateLessThenCheckOutDate,
        ReservationWithoutPersonInRooms,
        BeginDateGraterThenFirstCheckInDate ,
        EndDateGreaterThenFirstCheckOutDate,
        BeginDateChangedWithCheckInGuest ,
        CheckInDateDifferentThenReservation,
        KontrahentPrzypisanyDoAwarii,
        DlugoscRezerwacjiNiezgodnaZROP,
        DlugoscRezerwacjiNiezgodnaZminimalnaDlugosciaTrwaniaRezerwacji,
        BrakLinijkiMeldunkuDlaRezerwacjiNaMiejsca,
        BrakGosciaWLinijceMeldunku,
        BrakTypuPobytu,
        BrakZrodlaRezerwacji,
        BrakSegmentuRezerwacji,
        BrakKanaluRezerwacji

    }
}
