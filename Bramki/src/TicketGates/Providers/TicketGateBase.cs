/*
 * Polls a gate reader over TCP and uses the database to decide whether a scanned ticket may pass.
 * BeginListening builds the fixed command frames from the reader number, checks that the reader
 * answers, and then starts a background loop. The loop repeatedly sends ReadBarCodeCommand and,
 * depending on the reply, asks SqlKomendy whether to open, sends that decision to the reader, and
 * records either the passage or a zone rollback. Every request goes through RequestCommand, which
 * frames the bytes, opens a fresh connection to the input address and decodes the reply with
 * GetResponse. _locker serializes each polling cycle with the event and buffer handlers, and
 * _stopListening ends the loop. The null-returning virtual gate operations can be overridden by
 * derived classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.EventArguments;
using Narzedzia;
using SQLDostep;

namespace Bramki.TicketGates.Providers
{
	public class TicketGateBase : ITicketGate, IDisposable
	{
		/// <summary>
		/// Database connection passed to every SqlKomendy call made from the polling loop.
		/// </summary>
		private  SqlPolaczenie P = new SqlPolaczenie();
		
		public event EventHandler<TicketGateDataReadingEventArgs> DataReading;
        public event EventHandler<TicketGateCustomerPassedEventArgs> CustomerPassedByGate;

		/// <summary>
		/// The constructor ensures this and both of its addresses are non-null, so later code
		/// dereferences them without checks.
		/// </summary>
		private readonly TicketGateInfo _ticketGateInfo;

		/// <summary>
		/// Runs HandlerBackgroundWorkerDoWork; while it is busy, BeginListening refuses to start
		/// again.
		/// </summary>
		protected readonly BackgroundWorker BackgroundWorker;
		
		private readonly BackgroundWorker _readDataBufforWatcher;

		private readonly Object _locker;

		/// <summary>
		/// Set by CancelListening or Dispose to end the polling loop, and reset to false when the
		/// worker completes, so listening can be started again.
		/// </summary>
		private Boolean _stopListening;
		
		private Boolean _ignoreBuffer;

		private readonly int _additionalTcpIpTimeout;
        
		/// <summary>
		/// Send timeout in milliseconds, read from the GateTCPTimeout semaphore on each
		/// BeginListening; it is 0 when that read fails, and 0 selects the default in
		/// RequestCommand.
		/// </summary>
		private int _iTCPIPTimeoutZSemafora;
		
		private TicketGateModeType _gateMode;
		
		/// <summary>
		/// The command frames start empty and are built by BeginListening before the polling loop
		/// is started.
		/// </summary>
		private Byte[] ReadBarCodeCommand = new Byte[0];
		
		private Byte[] KasujRejestracje = new Byte[0];
		
		private Byte[] KasujKarty = new Byte[0];
		
		/// <summary>
		/// Holds the last value accepted by SetLastReadData; the customer-passed event is not
		/// raised while this is empty.
		/// </summary>
		private string _readData = string.Empty;
		
		
		/// <summary>
		/// Reader number placed in the first two bytes of every command: the output address port,
		/// or 14000 when there is no info or the port is 0, whereas RequestCommand connects to the
		/// input address.
		/// </summary>
		private int NumerCzytnika
		{
			get
			{
				if (_ticketGateInfo == null)
                {
                    return 14000;
                }
                
                if (_ticketGateInfo.OutputIpAddress.Port == 0)
                {
                    return 14000;
                }
                
				return _ticketGateInfo.OutputIpAddress.Port;
			}
		}

		public TicketGateBase(TicketGateInfo ticketGateInfo)
		{
			if (ticketGateInfo == null || ticketGateInfo.InputIpAddress == null || ticketGateInfo.OutputIpAddress == null)
			{
				throw new ArgumentException("Invalid TicketGetInfo object");
			}

			_locker = new object();
			_ticketGateInfo = ticketGateInfo;
			_readDataBufforWatcher = new BackgroundWorker();
			
			BackgroundWorker = new BackgroundWorker();
			BackgroundWorker.WorkerSupportsCancellation = true;
			BackgroundWorker.DoWork += new DoWorkEventHandler(HandlerBackgroundWorkerDoWork);
			BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandlerBackgroundWorkerCompleted);
		}

		public virtual TicketGateResponse LightLeds(Color color, Boolean isInputController)
		{
			return null;
		}

		public virtual void SendLcdMessage(Boolean isInputController, string message)
		{
		}

		/// <summary>
		/// Receives the input/output flag as the worker argument. Under the lock it closes that
		/// controller if _ignoreBuffer is still set, then clears the flag either way.
		/// </summary>
		protected void HandlerBufforDataDoWork(object sender, DoWorkEventArgs e)
		{
			var isInput = (Boolean)e.Argument;
			lock (_locker)
			{
				if (_ignoreBuffer)
				{
					CloseGate(isInput);
				}

				_ignoreBuffer = false;
			}
		}

		public string LcdSuccessMessage
		{
			get { return _ticketGateInfo.LcdSuccessMessage; }
		}

		public string LcdErrorMessage
		{
			get { return _ticketGateInfo.LcdErrorMessage; }
		}
		
		protected void HandlerBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			_stopListening = false;
		}

		protected void HandlerBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
            Int64 bilet = 0;
			
			Byte[] CommandStatus = new Byte[0];
			Byte[] TempCommandStatus = new Byte[0];
			
			// BitConverter.GetBytes of an int yields four bytes in machine order. On a
			// little-endian machine, 14000 (0x36B0) gives B0 36 00 00, and each frame takes byte 1
			// then byte 0, giving 0x36, 0xB0.
			Byte[] NrCzytnika = BitConverter.GetBytes(NumerCzytnika);
			
			while(!_stopListening)
			{
				try
				{
					// The lock covers a whole request/reply cycle, so the event and buffer
					// handlers wait until it ends.
					lock (_locker)
					{
						TempCommandStatus = RequestCommand(ReadBarCodeCommand);
						// Replies shorter than 13 bytes, or not starting with 0xDB, are ignored
						// and the loop polls again; the length check keeps indices 4 to 11 in
						// range.
						if (TempCommandStatus.Length>=13)
						{
							if (TempCommandStatus[0]==0xDB)
							{
								// The index is built from bytes 10 and 11, high byte first: 0xFF,
								// 0xFF gives 65535, the 0xFFFF case. If byte 9 equals 128, the
								// index is overridden with -1.
								int IndexTransakcji = TempCommandStatus[10]*256+TempCommandStatus[11];
								
								if (TempCommandStatus[9]==128) IndexTransakcji = -1;
								
								switch (IndexTransakcji)
								{
										case -1:
											// The ticket number is built from five bytes, lowest
											// weight first: bytes 8, 7, 4, 5 and then 6 as the top
											// byte. For example, byte 8 = 1 and byte 7 = 2 with
											// the rest 0 gives 1 + 2*256 = 513. The 256L factors
											// keep the arithmetic in 64 bits.
											bilet = TempCommandStatus[8]+TempCommandStatus[7]*256L+TempCommandStatus[4]*(256L*256)+TempCommandStatus[5]*(256L*256*256)+TempCommandStatus[6]*(256L*256*256*256);
											// Sends KasujRejestracje, then asks the database to
											// restore the previous zone for the ticket; a failed
											// restore is logged, and the rollback itself is logged
											// in both cases.
											TempCommandStatus = RequestCommand(KasujRejestracje);
							
											if (!SqlKomendy.PrzywrocPoprzedniaStrefe(P, SqlKonw.Lon(bilet)))
											{
												TicketGateLogger.WriteLog("Brak przejścia",Napisy.Napis("Błąd aktualizacji biletu - cofanie strefy"), false);
										    }
										    
											TicketGateLogger.WriteLog("Cofanie strefy",Napisy.Napis("Cofanie przejścia dla biletu")+" "+SqlKonw.Lon(bilet), false);
											
											break;
										case 0xFFFF:
											bilet = TempCommandStatus[8]+TempCommandStatus[7]*256L+TempCommandStatus[4]*(256L*256)+TempCommandStatus[5]*(256L*256*256)+TempCommandStatus[6]*(256L*256*256*256);
											
											// Reply frame: the reader number, fixed header bytes,
											// the five ticket bytes in the same order used for
											// bilet, and a final status byte chosen below.
											CommandStatus = new Byte[13];
											
											CommandStatus[0] = (byte)(NrCzytnika.Length > 1 ? NrCzytnika[1] : 0x00);
											CommandStatus[1] = (byte)(NrCzytnika.Length > 0 ? NrCzytnika[0] : 0x00);
											CommandStatus[2] =  0x00;
											CommandStatus[3] =  0x09;
											CommandStatus[4] =  0xE0;
											CommandStatus[5] =  0x28;
											CommandStatus[6] =  TempCommandStatus[8];
											CommandStatus[7] =  TempCommandStatus[7];
											CommandStatus[8] =  TempCommandStatus[4];
											CommandStatus[9] =  TempCommandStatus[5];
											CommandStatus[10] =  TempCommandStatus[6];
											CommandStatus[11] =  0x00;
											
											Boolean otworz = false;
											
											// 0x80 is sent when CzyMoznaOtworzycBramke allows
											// passage for this gate, otherwise 0xC0; only the 0x80
											// path can lead to a ticket update.
											if (SqlKomendy.CzyMoznaOtworzycBramke(P, Id, 0, SqlKonw.Lon(bilet)))
											{
												CommandStatus[12] = 0x80;
												otworz = true;
											}
											else
											{
												CommandStatus[12] = 0xC0;
											}
											
											TempCommandStatus = RequestCommand(CommandStatus);
											
											// The passage is recorded only when opening was
											// allowed and the reader's reply has more than six
											// bytes with byte 5 equal to 0. Update failures,
											// whether returned or thrown, are only logged, so
											// polling continues.
											if (TempCommandStatus.Length > 6)
											{
												if (otworz && TempCommandStatus[5]==0x00)
												{
													try
													{
														if (!SqlKomendy.AktualizujBiletPoPrzejsciuBramki(P, Id, SqlKonw.Lon(bilet), 0, 0))
														{
															TicketGateLogger.WriteLog("Przejście",Napisy.Napis("Błąd aktualizacji biletu"), false);
														}
													}
													catch (Exception exAktualizacji)
													{
														TicketGateLogger.WriteLog("Przejście",Napisy.Napis("Błąd aktualizacji biletu ")+exAktualizacji.Message, false);
													}
												}
											}
											break;
										default:
											// Any other index only sends KasujRejestracje, with no
											// database call.
											TempCommandStatus = RequestCommand(KasujRejestracje);
											break;
								}
								// Starts the next poll at once.
								continue;
							}
						}
					}
         		}
				catch (Exception ex)
				{
					// An exception in one cycle is logged and polling continues with the next
					// cycle.
					TicketGateLogger.WriteLog(string.Format("Exception error in reading thread\n\rSource = {0}\n\rStack Trace = {1}", ex.StackTrace, ex.Source), ex.Message, false);
				}
			}
		}

		/// <summary>
		/// Returns without raising when there are no subscribers or no data stored yet. Otherwise
		/// it clears _ignoreBuffer and raises the event under _locker, so handlers run between
		/// polling cycles.
		/// </summary>
		protected void InvokeCustomerPassedByGateEvent(int zoneFrom, int zoneTo, Boolean isInput)
		{
            if (CustomerPassedByGate == null || string.IsNullOrEmpty(_readData))
			{
				return;
			}
			
			lock (_locker)
			{
				_ignoreBuffer = false;
				CustomerPassedByGate(this, new TicketGateCustomerPassedEventArgs(Id, zoneFrom, zoneTo, _readData, isInput));
			}
		}

		protected void SetLastReadData(TicketGateResponse ticketGateResponse)
		{
			// Null, DBNull, empty and "0" values leave the previous _readData in place, so a blank
			// read does not erase the last stored value.
			if (ticketGateResponse.Value == null || ticketGateResponse.Value == DBNull.Value ||
				string.IsNullOrEmpty(ticketGateResponse.Value.ToString()) || ticketGateResponse.Value.ToString() == "0")
			{
				return;
			}
			
			_readData = ticketGateResponse.Value.ToString();
		}

		public virtual TicketGateResponse InvertGateMode()
		{
			return null;
		}

		public int Id
		{
			get { return _ticketGateInfo.Id; }
		}

		public virtual Boolean HasBothControllers
		{
			get { return true; }
		}

		public int ZoneFrom
		{
			get { return _ticketGateInfo.ZoneFrom; }
		}

		public int ZoneTo
		{
			get { return _ticketGateInfo.ZoneTo; }
		}

		/// <summary>
		/// Returns false without doing anything if the worker is already running; otherwise it
		/// rebuilds every frame from the current reader number on each call.
		/// </summary>
		public virtual Boolean BeginListening()
		{
			if (BackgroundWorker.IsBusy)
			{
				return false;
			}
			
			try
			{
				                // Any failure while reading or converting the semaphore leaves the
				                // timeout at 0, which RequestCommand treats as "use the default".
				                _iTCPIPTimeoutZSemafora = Convert.ToInt32(Semafory._WartoscSemafora("GateTCPTimeout"));
			}
			catch
			{
				_iTCPIPTimeoutZSemafora = 0;
			}

			// 13-byte check frame: the reader number, fixed header bytes, bytes derived from the
			// current year, month, day, hour and minute, and three zero bytes.
			Byte[] Data = new Byte[13];
			Byte[] NrCzytnika = BitConverter.GetBytes(NumerCzytnika);

			Data[0] = (byte)(NrCzytnika.Length > 1 ? NrCzytnika[1] : 0x00);
			Data[1] = (byte)(NrCzytnika.Length > 0 ? NrCzytnika[0] : 0x00);
			Data[2] =  0x00;
			Data[3] =  0x09;
			Data[4] =  0x0D;
			Data[5] =  (byte)(DateTime.Now.Year - 1937);
			Data[6] =  (byte)DateTime.Now.Month;
			Data[7] =  (byte)DateTime.Now.Day;
			Data[8] =  (byte)DateTime.Now.Hour;
			Data[9] =  (byte)DateTime.Now.Minute;
			Data[10] =  0x00;
			Data[11] =  0x00;
			Data[12] =  0x00;
			
			// Each 6-byte command is the reader number, then 0x00, 0x02 and a two-byte code;
			// RequestCommand adds the framing and checksum.
			ReadBarCodeCommand = new Byte[6];
			
			ReadBarCodeCommand[0] = (byte)(NrCzytnika.Length > 1 ? NrCzytnika[1] : 0x00);
			ReadBarCodeCommand[1] = (byte)(NrCzytnika.Length > 0 ? NrCzytnika[0] : 0x00);

			ReadBarCodeCommand[2] =  0x00;
			ReadBarCodeCommand[3] =  0x02;
			ReadBarCodeCommand[4] =  0xE0;
			ReadBarCodeCommand[5] =  0x21;
			
			KasujRejestracje = new Byte[6];
			
			KasujRejestracje[0] = (byte)(NrCzytnika.Length > 1 ? NrCzytnika[1] : 0x00);
			KasujRejestracje[1] = (byte)(NrCzytnika.Length > 0 ? NrCzytnika[0] : 0x00);

			KasujRejestracje[2] =  0x00;
			KasujRejestracje[3] =  0x02;
			KasujRejestracje[4] =  0xE0;
			KasujRejestracje[5] =  0x22;
			
			KasujKarty = new Byte[6];
			
			KasujKarty[0] = (byte)(NrCzytnika.Length > 1 ? NrCzytnika[1] : 0x00);
			KasujKarty[1] = (byte)(NrCzytnika.Length > 0 ? NrCzytnika[0] : 0x00);

			KasujKarty[2] =  0x00;
			KasujKarty[3] =  0x02;
			KasujKarty[4] =  0xE0;
			KasujKarty[5] =  0x1C;
			
			// Sprawdź czy czytnik widoczny
			Boolean prawda;
			Byte[] CommandStatus = new Byte[0];
			
			CommandStatus = RequestCommand(Data);
			// The reader counts as reachable only if the reply has more than five bytes and byte 5
			// is 0; the empty reply from a failed connection also yields false.
			prawda = CommandStatus.Length > 5 ? CommandStatus[5]==0x00 : false;
			
			if (prawda)
			{
				// KasujKarty is sent before polling starts, and its reply is not checked.
				CommandStatus = RequestCommand(KasujKarty);
				BackgroundWorker.RunWorkerAsync();
			}
			else
			{
				// On failure, an error message is shown and the worker is not started.
				DanePobrane.MBoxPOSChef.PokazKomunikatBledu(Napisy.Napis("Błąd połączenia z czytnikiem"));
			}
			
			return prawda;


		}

		/// <summary>
		/// Only requests a stop: the loop exits after its current cycle, and the worker's
		/// completion resets the flag.
		/// </summary>
		public void CancelListening()
		{
			_stopListening = true;
		}

		public virtual TicketGateResponse ChangeConfiguration(string ip, Boolean isInputController)
		{
			return null;
		}

		public string Name
		{
			get { return _ticketGateInfo.Name; }
		}

		public virtual int GetPort(Boolean isInput)
		{
			// Returns the selected controller's port without the fallbacks used by NumerCzytnika
			// or RequestCommand.
			return isInput ? _ticketGateInfo.InputIpAddress.Port : _ticketGateInfo.OutputIpAddress.Port;
		}

		public virtual TicketGateResponse ChangeGateMode(Boolean isServiceMode)
		{
			return null;
		}

		public TicketGateModeType GateMode
		{
			get { return _gateMode; }
			protected set { _gateMode = value; }
		}

		public virtual TicketGateResponse OpenGate(Boolean isInputController, string dataBuffer)
		{
			return null;
		}

		public virtual TicketGateResponse CloseGate(Boolean isInputController)
		{
			return null;
		}

		public string GetIpAddress(Boolean isInputController)
		{
			return isInputController ? _ticketGateInfo.InputIpAddress.Ip : _ticketGateInfo.OutputIpAddress.Ip;
		}

		/// <summary>
		/// Zero-pads the port to five digits, so 80 becomes "00080".
		/// </summary>
		protected static string FormatPortNumber(int port)
		{
			return AddZeroToString(port.ToString(), 5);
		}

		protected static string FormatIpAddress(string ipAddress)
		{
			IPAddress ip;
			
			if (!IPAddress.TryParse(ipAddress, out ip))
			{
				throw new FormatException(string.Format("Invalid ip address format = {0}", ipAddress));
			}
			
			var sb = new StringBuilder(12);
						
			foreach(string liczba in ipAddress.Split('.'))
			{
				sb.Append(AddZeroToString(liczba, 3));
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// Left-pads with zeros up to the builder's capacity, which equals totalLength here, so "7"
		/// with 3 gives "007". Input of that length or longer comes back unchanged.
		/// </summary>
		protected static string AddZeroToString(string ipAddress, int totalLength)
		{
			if (ipAddress.Length == totalLength)
			{
				return ipAddress;
			}
			
			var sb = new StringBuilder(totalLength);
			
			for(var i = 0; i < (sb.Capacity - ipAddress.Length); i++)
			{
				sb.Append("0");
			}
			
			sb.Append(ipAddress);
			
			return sb.ToString();
		}
		
		private Crc16Ccitt OCRC = new Crc16Ccitt(InitialCrcValue.NonZero1);
		
		/// <summary>
		/// Frame layout: a 254 start byte, the payload, the checksum bytes appended last to first,
		/// and a 255 end byte. Any byte of 253 or more is escaped as 253 followed by its excess, so
		/// 254 becomes 253, 1; this means 254 and 255 appear only as frame markers.
		/// </summary>
		protected Byte[] RequestCommand(Byte[] Komenda)
		{
			Byte[] CRC1 = OCRC.ComputeChecksumBytes(Komenda);

			List<Byte> LI = new List<Byte>();
			
			LI.Add(254);
			int i;
			for(i=0; i<Komenda.Length; i++)
			{
				if (Komenda[i]<253)
				{
					LI.Add(Komenda[i]);
				}
				else
				{
					LI.Add(253);
					LI.Add((byte)(Komenda[i]-253));
				}
			}
			
			for(i = CRC1.Length-1; i>=0; i--)
			{
				if (CRC1[i]<253)
				{
					LI.Add(CRC1[i]);
				}
				else
				{
					LI.Add(253);
					LI.Add((byte)(CRC1[i]-253));
				}
			}

			LI.Add(255);
			
			// CRC1 is reused here to hold the finished frame.
			CRC1 = new Byte[LI.Count];
			
			for(i = 0; i<LI.Count; i++)
			{
				CRC1[i] = LI[i];
			}
			
			// Each request opens a new connection and closes it in finally, so no connection is
			// kept between polls.
			TcpClient clientSocket = new TcpClient();
			NetworkStream networkStream = null;
			
			try
			{
				string ipAddress = _ticketGateInfo.InputIpAddress.Ip;
				
				int port = _ticketGateInfo.InputIpAddress.Port;
				
				// A port of zero or less falls back to 1001.
				if (port <= 0)
				{
					port = 1001;
				}
				
				if (string.IsNullOrEmpty(ipAddress) || port == 0)
                {
                    return new byte[0];
                }
                
				IPAddress ip;
				
				if (!IPAddress.TryParse(ipAddress, out ip))
				{
					throw new FormatException("Invalid ip address format");
				}

				// The send timeout is the semaphore value when it is positive, otherwise 1000 ms
				// plus _additionalTcpIpTimeout.
				if (_iTCPIPTimeoutZSemafora>0)
				{
				   clientSocket.SendTimeout = _iTCPIPTimeoutZSemafora;
				}
				else
				{
					clientSocket.SendTimeout = 1000 + _additionalTcpIpTimeout;
				}
				
				clientSocket.Connect(ip, port);
				networkStream = clientSocket.GetStream();
				networkStream.Write(CRC1, 0, CRC1.Length);
				
				var RAW = GetResponse(networkStream);
				
				// Poniżej opcja zapisu do pliku transmisji z popytywanym czytnikiem
				TicketGateLogger.WriteLog(RAW);
				
				return RAW;
			}
			catch (Exception ex)
			{
				
				// Poniżej opcja zapisu do pliku błędu (wyjatku)
				TicketGateLogger.WriteLog("Exception", string.Format("Command name = {0}, exception message: {1}, Stack Trace = {2}", "", ex.Message, ex.StackTrace), false);
			    // Any parse, connect or I/O failure is logged and turned into an empty array,
			    // which callers' length checks treat as no reply.
			    return new byte[0];
			}
			finally
			{
				if (networkStream != null)
				{
					networkStream.Close();
				}
				
				clientSocket.Close();
			}
		}

		/// <summary>
		/// Reads once, at most 1024 bytes, with a 2-second timeout. Decoding skips the start byte
		/// at index 0, stops at 0xFF or before the last byte read, and undoes the escape by adding
		/// the next byte, so 253, 1 becomes 254.
		/// </summary>
		protected static byte[] GetResponse(Stream networkStream)
		{
			if (networkStream == null)
			{
				return null;
			}
			
			Byte[] inStream = new Byte[1024];
			
			try
			{
				networkStream.ReadTimeout = 2000;
				
				int odczytano = networkStream.Read(inStream, 0, inStream.Length);
				
				int  i;

				if (inStream.Length==0)
				{
					return new byte[0];	
				}

				List<Byte> TempStream = new List<Byte>();
				
				for (i = 1; i<inStream.Length-1; i++)
				{

					if (i>=odczytano-1) break;
					if (inStream[i]==0xff) break;
					
						if (inStream[i]<0xfd)
						{
							TempStream.Add(inStream[i]);
						}
						else
						{
							if (i+1<inStream.Length)
							{
								TempStream.Add((byte)(inStream[i]+inStream[i+1]));
							}
							i++;
						}
				}

				// Fewer than two decoded bytes counts as an empty reply; otherwise the last two
				// decoded bytes are dropped, which in a frame built like RequestCommand's hold the
				// checksum.
				if (TempStream.Count<2)
				{
				  return new byte[0];
				}
				
				inStream = new Byte[TempStream.Count-2];
				for (i = 0; i < TempStream.Count-2; i++)
				{
					inStream[i] = TempStream[i];
				}
			}
			catch (Exception)
			{
				// A timeout or read error yields an empty array instead of an exception.
				return new byte[0];
			}
			
			return inStream;
		}
		
		/// <summary>
		/// Sets the stop flag and requests cancellation, but the loop itself only checks
		/// _stopListening.
		/// </summary>
		public void Dispose()
		{
			this._stopListening = true;
			BackgroundWorker.CancelAsync();
		}

		public virtual TicketGateType GateType { get { return TicketGateType.Obvolio; } }
	}
}
