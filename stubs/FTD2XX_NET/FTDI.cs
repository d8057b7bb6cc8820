// Stand-in for the FTDI D2XX .NET wrapper (FTD2XX_NET.dll). The USB device and its driver
// can't be had here, so this class plays the attached device from a replies table. It holds
// only the members that RoadrunnerIF calls.
//   FTDI_STUB_DEVICE  ending of the attached device's description, e.g. PCIF or Repeater.
//                     Unset, no device is attached.
//   FTDI_STUB_REPLIES text file read afresh on every Write. Each line is
//                     "<hex bytes written> > <hex bytes answered>"; lines starting with # are
//                     comments. A Write gets the answer of every line whose left side starts the
//                     written bytes, in file order. An empty left side is answered once, on open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND
        }

        public class FT_EVENTS
        {
            public const UInt32 FT_EVENT_RXCHAR = 0x00000001;
        }

        private Queue<byte> rxQueue = new Queue<byte>();
        private EventWaitHandle rxEvent;

        private static string attachedDevice()
        {
            return Environment.GetEnvironmentVariable("FTDI_STUB_DEVICE");
        }

        public FT_STATUS GetNumberOfDevices(ref UInt32 devcount)
        {
            devcount = String.IsNullOrEmpty(attachedDevice()) ? 0u : 1u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByDescription(string description)
        {
            if (String.IsNullOrEmpty(attachedDevice()) || !description.EndsWith(attachedDevice()))
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            answer(new byte[0]);
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS ResetDevice()
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetBaudRate(UInt32 baudRate)
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetTimeouts(UInt32 readTimeout, UInt32 writeTimeout)
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetFlowControl(UInt16 flowControl, byte xon, byte xoff)
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetEventNotification(UInt32 eventMask, EventWaitHandle eventHandle)
        {
            lock (rxQueue)
            {
                rxEvent = eventHandle;
                if (rxQueue.Count > 0)
                    rxEvent.Set();
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref UInt32 rxQueueCount)
        {
            lock (rxQueue)
                rxQueueCount = (UInt32)rxQueue.Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(byte[] dataBuffer, UInt32 numBytesToRead, ref UInt32 numBytesRead)
        {
            numBytesRead = 0;
            lock (rxQueue)
                while (numBytesRead < numBytesToRead && rxQueue.Count > 0)
                    dataBuffer[numBytesRead++] = rxQueue.Dequeue();
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Write(byte[] dataBuffer, Int32 numBytesToWrite, ref UInt32 numBytesWritten)
        {
            byte[] written = new byte[numBytesToWrite];
            Array.Copy(dataBuffer, written, numBytesToWrite);
            answer(written);
            numBytesWritten = (UInt32)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Queues the answer of every table line whose left side starts the written bytes. An
        /// empty written array stands for the open, which only lines with an empty left side get.
        /// </summary>
        private void answer(byte[] written)
        {
            string path = Environment.GetEnvironmentVariable("FTDI_STUB_REPLIES");
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
                return;

            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf('>');
                if (line.TrimStart().StartsWith("#") || separator < 0)
                    continue;
                byte[] left = parseHex(line.Substring(0, separator));
                if ((left.Length == 0) != (written.Length == 0) || left.Length > written.Length)
                    continue;
                int index = 0;
                while (index < left.Length && left[index] == written[index])
                    index++;
                if (index < left.Length)
                    continue;

                lock (rxQueue)
                {
                    foreach (byte b in parseHex(line.Substring(separator + 1)))
                        rxQueue.Enqueue(b);
                    if (rxEvent != null)
                        rxEvent.Set();
                }
            }
        }

        private static byte[] parseHex(string text)
        {
            string[] parts = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(parts, part => Convert.ToByte(part, 16));
        }
    }
}
