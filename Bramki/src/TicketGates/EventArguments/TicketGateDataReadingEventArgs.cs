/*
 * Immutable payload for one gate read. The constructor wraps the gate and its input/output flag
 * into a single GateControllerSelection, and stores the read value and reader device type for
 * read-only access.
 */
using System;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.Providers;

namespace Bramki.TicketGates.EventArguments
{
	public class TicketGateDataReadingEventArgs : EventArgs
	{
		private readonly Object _value;
		private readonly GateControllerSelection _gateControllerSelection;
		private readonly TicketGateReaderDeviceType _readerDeviceType;

		public TicketGateDataReadingEventArgs(ITicketGate ticketGate, bool isInput, object value, TicketGateReaderDeviceType ticketGateReadDeviceType)
		{
			_readerDeviceType = ticketGateReadDeviceType;
			_gateControllerSelection = new GateControllerSelection(isInput, ticketGate);
			_value = value;
		}

		public GateControllerSelection GateController
		{
			get { return _gateControllerSelection; }
		}
		
		public TicketGateReaderDeviceType ReaderDevice
		{
			get { return _readerDeviceType; }
		}
		
		/// <summary>
		/// Value is passed through exactly as given, without checks or conversion, so it can be
		/// null.
		/// </summary>
		public object Value
		{
			get { return _value; }
		}
	}
}
