/*
 * Wraps one serial port that is opened on demand for writing and re-raises the port's
 * incoming-data notifications to outside subscribers. The constructor binds the port's own
 * DataReceived to a private forwarder, which invokes whatever handlers were added through this
 * class's DataReceived event. Each SendData overload opens the port through Open if it is not yet
 * open. Only the string-with-flag overload closes the port again afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO.Ports;

namespace PrinterUpload
{

    public class PortComm
    {
        private SerialPort serPort;
        /// <summary>
        /// Holds the combined subscriber delegates; it is null until a handler is added and again
        /// once every handler is removed.
        /// </summary>
        private SerialDataReceivedEventHandler dataReceived;
        private byte [] aPageData = new byte[ 4102 ];
        private bool receiveOvered = false;
        
        public byte [] ResultPageData
        {
            get
            {
                return aPageData;
            }
        }

        public bool ReceiveOvered
        {
            get
            {
                return receiveOvered;
            }
        }

        public PortComm(string comName, int baudRate)
        {
            serPort = new SerialPort(comName, baudRate);
			// The port's event is wired once here, so outside code subscribes through this class's
			// DataReceived rather than to the port directly.
			serPort.DataReceived += new SerialDataReceivedEventHandler(this.serPort_DataReceived);
        }

        public static string[] GetPortNames()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        public event SerialDataReceivedEventHandler DataReceived
        {
            // Synchronized locks the instance during add and remove, so concurrent subscribers do
            // not overwrite each other's Combine or Remove result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dataReceived = (SerialDataReceivedEventHandler)Delegate.Combine(dataReceived, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dataReceived = (SerialDataReceivedEventHandler)Delegate.Remove(dataReceived, value);
            }
        }

        private void serPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The null check skips forwarding when no handler is attached.
            if (dataReceived != null)
            {
                dataReceived(sender, e);
            }
        }

        public void SendData(string data)
        {
            try
            {
                    // The port is opened lazily and left open after the write.
                    if (!serPort.IsOpen)
                    {
                        Open();
                    }
                    serPort.Write(data);
            }
            catch
            {
                throw;
            }
        }

        public void SendData(string data, bool toHex)
        {
            try
            {
                if (toHex)
                {
                    // Tokens are split on single spaces and parsed as base-16 values, so "1B 40"
                    // becomes the bytes 0x1B and 0x40.
                    string[] strArray = data.Split(new char[] { ' ' });
                    byte[] buffer = new byte[strArray.Length];
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        buffer[i] = Convert.ToByte(strArray[i].Trim(), 0x10);
                    }
                    SendData(buffer);
                }
                else
                {
                    SendData(data);
                }
                // This overload closes the port after both the hex and the plain path, and also
                // before rethrowing on failure.
                Close();
            }
            catch
            {
                Close();
                throw;
            }
        }

        public void SendData(byte[] data)
        {
            try
            {
                if (!serPort.IsOpen)
                {
                    Open();
                }
                serPort.Write(data, 0, data.Length);
            }
            catch
            {
                throw;
            }
        }

        public void Open()
        {
            // An already open port is closed first, so the 8 data bits, no parity and one stop bit
            // settings are applied to a fresh open.
            if (serPort.IsOpen)
            {
                serPort.Close();
            }
            serPort.Parity = System.IO.Ports.Parity.None;
            serPort.DataBits = 8;
            serPort.StopBits = System.IO.Ports.StopBits.One;
            serPort.Open();
        }

        public void Close()
        {
            // Does nothing when the port is already closed.
            if (serPort.IsOpen)
            {
                serPort.Close();
            }
        }
    }
}
