/*
 * Every method here is static and shares no state, so a reply is judged only from the request text
 * and the reply text passed in. GetTicketGateResponse cuts the reply at its first carriage return
 * and then tests the request against each known command substring in turn. For most commands a
 * reply containing the expected confirmation gives Ok, and a reply without it gives Failed through
 * GetFailedTicketGateResponse. Reads of a barcode, a card or a pass count also strip the reply
 * prefix with FormatReadData and, for barcodes and counts, turn the rest into a number. The mode
 * query and the mode change commands never fail; they only choose which mode value to report.
 */
using System;
using Bramki.TicketGates.Enums;

namespace Bramki.TicketGates
{
    /// <summary>
    /// Maps a controller reply to a typed result based on which request it answers; anything
    /// unmatched returns Unknow.
    /// </summary>
    public class TicketGateResponseInterpreter
    {
        #region Constants

        /// <summary>
        /// Each request constant is searched for inside the sent command, and its paired response
        /// constant is searched for inside the reply.
        /// </summary>
        private const string RequestOpenGate = "otworz_bramke";
        private const string ResponseOpenGate = "otworz_bramke_ok";
        private const string RequestCloseGate = "zamknij_bramke";
        private const string ResponseCloseGate = "zamknij_bramke_ok";
        
        private const string RequestChangeConfiguration = "set_adr";
        /// <summary>
        /// A configuration change counts as confirmed only when the reply contains this exact text,
        /// spaces included.
        /// </summary>
        private const string ResponseChangeConfiguration = "MASKA: 255.255.255.0";
        
        private const string RequestResetGate = "reset_system";
        private const string ResponseResetGate = "Trwa resetowanie...";
        
        private const string RequestReadBarCode = "scanner_get";
        private const string ResponseReadBarCode = "!scanner_get";
        
        private const string RequestReadMagneticCard = "reader_get";
        private const string ResponseReadMagneticCard = "!reader_get";
        
        private const string RequestGateMode = "aktualny_tryb";
        private const string ResponseGateModeNormal = "aktualny_tryb_NORMALNY";
        
        private const string RequestServiceModeCommand = "pozycja_serwisowa";
        private const string ResponseServiceModeCommand = "pozycja_serwisowa_ok";
        
        private const string RequestNormalModeCommand = "praca_normalna";
        private const string ResponseNormalModeCommand = "praca_normalna_ok";
        
        private const string RequestPassCountCommand = "liczba_przejsc";
        private const string ResponsePassCountCommand = "!liczba_przejsc";
        #endregion

        /// <summary>
        /// Both arguments are used without null checks, so a null request or reply throws
        /// NullReferenceException.
        /// </summary>
        public static TicketGateResponse GetTicketGateResponse(string requestCommand, string response)
        {
            // Only text before the first carriage return is examined.
            var lastChar = response.IndexOf("\r");
            if (lastChar >= 0)
            {
                // Remove keeps only the characters before the index, so "otworz_bramke_ok\r\n"
                // becomes "otworz_bramke_ok" before matching.
                response = response.Remove(lastChar);
            }

            // Each check looks for substrings, so a request matching several patterns is decided
            // by the first one listed here.
            if (requestCommand.Contains(RequestOpenGate) && !response.Contains(ResponseOpenGate))
            {
                // Failed results keep an empty raw text, so whatever the controller actually
                // answered is not passed back.
                return GetFailedTicketGateResponse(requestCommand);
            }
            if (requestCommand.Contains(RequestOpenGate) && response.Contains(ResponseOpenGate))
            {
                // For confirmations the same trimmed reply is stored both as the raw text and as
                // the value.
                return new TicketGateResponse(TicketGateResponseType.Ok, response, response, requestCommand);
            }
            if (requestCommand.Contains(RequestChangeConfiguration) && !response.Contains(ResponseChangeConfiguration))
            {
                return GetFailedTicketGateResponse(requestCommand);
            }
            if (requestCommand.Contains(RequestChangeConfiguration) && response.Contains(ResponseChangeConfiguration))
            {
                return new TicketGateResponse(TicketGateResponseType.Ok, response, response, requestCommand);
            }
            if (requestCommand.Contains(RequestResetGate) && !response.Contains(ResponseResetGate))
            {
                return GetFailedTicketGateResponse(requestCommand);
            }
            if (requestCommand.Contains(RequestResetGate) && response.Contains(ResponseResetGate))
            {
                return new TicketGateResponse(TicketGateResponseType.Ok, response, response, requestCommand);
            }
            if (requestCommand.Contains(RequestCloseGate) && !response.Contains(ResponseCloseGate))
            {
                return GetFailedTicketGateResponse(requestCommand);
            }
            if (requestCommand.Contains(RequestCloseGate) && response.Contains(ResponseCloseGate))
            {
                return new TicketGateResponse(TicketGateResponseType.Ok, response, response, requestCommand);
            }
            if (requestCommand.Contains(RequestReadBarCode) && !response.Contains(ResponseReadBarCode))
            {
                return GetFailedTicketGateResponse(requestCommand);
            }
            if (requestCommand.Contains(RequestReadBarCode) && response.Contains(ResponseReadBarCode))
            {
                // The raw text keeps the "!scanner_get" prefix, while the value is a long from
                // GetBarCode rather than a string.
                return new TicketGateResponse(TicketGateResponseType.Ok, response, GetBarCode(response), requestCommand);
            }
            if (requestCommand.Contains(RequestReadMagneticCard) && !response.Contains(ResponseReadMagneticCard))
            {
                return GetFailedTicketGateResponse(requestCommand);
            }
            if (requestCommand.Contains(RequestReadMagneticCard) && response.Contains(ResponseReadMagneticCard))
            {
                // Card data stays a string, with the prefix and all dots removed, so leading zeros
                // survive, unlike a barcode.
                return new TicketGateResponse(TicketGateResponseType.Ok, response, FormatReadData(response, ResponseReadMagneticCard), requestCommand);
            }
            if (requestCommand.Contains(RequestGateMode))
            {
                // Any reply without the NORMALNY text is reported as service mode, an empty reply
                // included.
                var type = response.Contains(ResponseGateModeNormal) ? TicketGateModeType.Normal : TicketGateModeType.Serivce;
                return new TicketGateResponse(TicketGateResponseType.Ok, response, type, requestCommand);
            }
            if (requestCommand.Contains(RequestServiceModeCommand) || requestCommand.Contains(RequestNormalModeCommand))
            {
                // A reply matching neither the service nor the normal confirmation still returns
                // Ok, with the enum default as mode.
                var type = response.Contains(ResponseServiceModeCommand) ? TicketGateModeType.Serivce : default(TicketGateModeType);
                // The service confirmation is checked first, so a reply containing both
                // confirmations is reported as service mode.
                if (type != TicketGateModeType.Serivce)
                {
                    type = response.Contains(ResponseNormalModeCommand) ? TicketGateModeType.Normal : default(TicketGateModeType);
                }
                // Even an empty reply reaches this return, giving Ok with the enum default as the
                // mode.
                return new TicketGateResponse(TicketGateResponseType.Ok, response, type, requestCommand);
            }
            if (requestCommand.Contains(RequestPassCountCommand))
            {
                if(!response.Contains(ResponsePassCountCommand))
                {
                    return GetFailedTicketGateResponse(requestCommand);
                }                
                // The result records the constant command name and not the request as sent.
                return new TicketGateResponse(TicketGateResponseType.Ok, response, GetPassCount(response), RequestPassCountCommand);
            }
            // The reply is kept as the raw text here, unlike Failed results, so callers can still
            // inspect an unrecognised answer.
            return new TicketGateResponse(TicketGateResponseType.Unknow, response, null, requestCommand);
        }

        private static int GetPassCount(string response)
        {
            var passCountStr = FormatReadData(response, ResponsePassCountCommand);
            int passCount;

            // A count that fails to parse, such as "12a", returns 0, the same value a real zero
            // count gives.
            if (Int32.TryParse(passCountStr, out passCount))
            {
                return passCount;
            }
            return 0;
        }

        private static long GetBarCode(string response)
        {
            var barCodeStr = FormatReadData(response, ResponseReadBarCode);
            // An empty code returns 0 and an unparsable code returns -1, so callers can tell these
            // apart from a real number.
            if (barCodeStr.Length == 0)
            {
                return 0;
            }

            long barCode;
            // Text that is not a whole number, or that lies outside the long range, returns -1; a
            // leading minus sign still parses, so "-5" gives -5.
            if (!Int64.TryParse(barCodeStr, out barCode))
            {
                return -1;
            }

            return barCode;
        }

        /// <summary>
        /// Removes the reply prefix by its length and drops every dot, for example
        /// "!liczba_przejsc12.3" gives "123".
        /// </summary>
        private static string FormatReadData(string response, string responseSchema)
        {
            var returnData = response.Remove(0, responseSchema.Length);
            // Dots anywhere after the prefix are dropped, so "!scanner_get12.34" becomes "1234"
            // before GetBarCode parses it.
            return returnData.Replace(".", string.Empty);
        }

        private static TicketGateResponse GetFailedTicketGateResponse(string requestCommand)
        {
            // The request is still recorded so the caller can tell which command failed.
            return new TicketGateResponse(TicketGateResponseType.Failed, string.Empty, null, requestCommand);
        }
    }
}
