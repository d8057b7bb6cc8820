using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FTD2XX_NET;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.InteropServices;

namespace RoadrunnerInterface
{
    /// <summary>
    /// Delegate for receiving PCIF messages
    /// </summary>
    /// <param name="pcifMsg">Struct for PCIF messages</param>
    public delegate void PCIFMessagesHandler(PCIFMessage pcifMsg);

    /// <summary>
    /// Delegate for receiving PCIF Link Levels messages
    /// </summary>
    /// <param name="pcifLLMsg">Struct for PCIF Link Levels messages</param>
    public delegate void PCIFLinkLevelsMessagesHandler(PCIFLinkLevelsMessage pcifLLMsg);

    /// <summary>
    /// Delegate for receiving Repeater messages
    /// </summary>
    /// <param name="rptMsg">Struct for Repeater messages</param>
    public delegate void RepeaterMessagesHandler(RepeaterMessage rptMsg);

    /// <summary>
    /// Delegate for Timer Split Time messages
    /// </summary>
    /// <param name="splitTimeMsg">Struct for Timer Split Time messages</param>
    public delegate void TimerSplitTimeMessagesHandler(SplitTimeMessage splitTimeMsg);

    /// <summary>
    /// Delegate for Timer Finish Time messages
    /// </summary>
    /// <param name="finishTimeMsg">Struct for Timer Finish Time messages</param>
    public delegate void TimerFinishTimeMessagesHandler(PlaceTimeMessage finishTimeMsg);

    /// <summary>
    /// Delegate for Timer Status messages
    /// </summary>
    /// <param name="timerStatusMsg">Struct for Timer Status messages</param>
    public delegate void TimerStatusMessagesHandler(TimerStatusMessage timerStatusMsg);

    /// <summary>
    /// Delegate for Group Timer Race Times messages
    /// </summary>
    /// <param name="groupTimerRaceTimesMessage">Struct for Group Timer Race Times messages</param>
    public delegate void GroupTimerRaceTimesMessagesHandler(GroupTimerRaceTimesMessage groupTimerRaceTimesMessage);

    /// <summary>
    /// Delegate for Lane Timer Race Times messages
    /// </summary>
    /// <param name="laneTimerRaceTimesMessage">Struct for Lane Timer Race Times messages</param>
    public delegate void LaneTimerRaceTimesMessagesHandler(LaneTimerRaceTimesMessage laneTimerRaceTimesMessage);

    /// <summary>
    /// Delegate for Starter Config messages
    /// </summary>
    /// <param name="starterConfigMessage">Struct for Starter Config messages</param>
    public delegate void StarterConfigMessagesHandler(StarterMessage starterConfigMessage);

    /// <summary>
    /// Delegate for Starter stopped messages
    /// </summary>
    /// <param name="starterStoppedMessage">Struct for Starter Stopped messages</param>
    public delegate void StarterStoppedMessagesHandler(StarterMessage starterStoppedMessage);

    /// <summary>
    /// Delegate for Starter Reset messages
    /// </summary>
    /// <param name="starterResetMessage">Struct for Starter Reset messages</param>
    public delegate void StarterResetMessagesHandler(StarterMessage starterResetMessage);

    /// <summary>
    /// Delegate for Starter Running messages
    /// </summary>
    /// <param name="starterRunningMessage">Struct for Starter Running messages</param>
    public delegate void StarterRunningMessagesHandler(StarterMessage starterRunningMessage);

    /// <summary>
    /// Delegate for programming events
    /// </summary>
    /// <param name="progMsg">Struct for programming messages</param>
    public delegate void ProgrammingMessageHandler(ProgrammingMessage progMsg);


    public class RoadrunnerIF
    {
        // events
        public event PCIFMessagesHandler PCIFMessageArrived;
        public event PCIFLinkLevelsMessagesHandler PCIFLinkLevelsMessageArrived;
        public event RepeaterMessagesHandler RepeaterMessageArrived;
        public event TimerSplitTimeMessagesHandler TimerSplitTimeMessageArrived;
        public event TimerFinishTimeMessagesHandler TimerFinishTimeMessageArrived;
        public event TimerStatusMessagesHandler TimerStatusMessageArrived;
        public event GroupTimerRaceTimesMessagesHandler GroupTimerRaceTimesMessageArrived;
        public event LaneTimerRaceTimesMessagesHandler LaneTimerRaceTimesMessageArrived;
        public event StarterConfigMessagesHandler StarterConfigMessageArrived;
        public event StarterStoppedMessagesHandler StarterStoppedMessageArrived;
        public event StarterResetMessagesHandler StarterResetMessageArrived;
        public event StarterRunningMessagesHandler StarterRunningMessageArrived;
        public event ProgrammingMessageHandler ProgrammingMessageArrived;

        // temp variables for frame decoding
        private FTDI myFtdiDevice;
        /// <summary>
        /// This is created signalled so that the read loop's first wait passes straight through.
        /// </summary>
        private static AutoResetEvent dataRx = new AutoResetEvent(true);
        private static BackgroundWorker readWorkerThread;
        private static Mutex readThreadMutex;
        /// <summary>
        /// The initial value of 1000 only matters before the first length field is parsed, where it
        /// bounds the escape check.
        /// </summary>
        private ushort msgLength = 1000;
        private int msgPtr;
        private byte[] currentMsgBuff;
        private byte checksum;
        private bool fePending;
        private System.Timers.Timer pcifTimeoutTimer = new System.Timers.Timer(2000);

        // constants
        private const int PROG_LEN = 29696;     // size in bytes of the program for both the PCIF and Repeaters
        private const int PAGE_LEN = 512;       // number of bytes in a page
        private const int BLOCK_LEN = 64;       // number of bytes in a block
        private const int BLOCK_CNT = 8;       // number of blocks in a page
        private const int PAGE_CNT = 58;        // number of pages of code
        private const int INFO_LEN = 24;     // number of bytes in the info block
        private const int PROG_FILE_SIZE = 30244;  // file size for the program file
        // programming message type
        private const byte PROG_START = 0x70;
        private const byte PROG_END = 0x71;
        private const byte LOAD_BLOCK = 0x72;
        private const byte LOAD_PAGE = 0x73;
        private const byte PROG_RESET = 0x74;

        // structures to contain programming data
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = BLOCK_LEN)]
        private struct sProgBlock
        {
            public byte chksum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BLOCK_LEN)] public byte[] data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = PAGE_LEN)]
        private struct sProgPage
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BLOCK_CNT)] public sProgBlock[] block;
            public byte chksum;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = PROG_FILE_SIZE)]
        private struct sProgFile
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = INFO_LEN)] public byte[] info;
            public byte device;
            public byte chksum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PAGE_CNT)] public sProgPage[] page;
        }

        // constructor
        public RoadrunnerIF()
        {
            readThreadMutex = new Mutex();
            fePending = false;
            connectionStatus = ConnectionType.NOT_CONNECTED;
            currentMsgBuff = new byte[65536];
            channelProp = 0;

            progEventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

            // Create new instance of the FTDI device class
            myFtdiDevice = new FTDI();
            // The constructor tries to connect right away. If that fails, connectionStatus stays
            // NOT_CONNECTED and sendMessage returns DEVICE_NOT_FOUND.
            connectUsb();
        }

        // state variables
        private ConnectionType connectionStatus;
        private RoadrunnerIF.sProgFile progFileStruct;
        private static bool cancelProgrammingFlag;
        private static EventWaitHandle progEventWaitHandle;
        private static byte progMsgType;
        private static byte progData1;
        private static byte progData2;
        private byte channelProp;
        private string pcifFirmwareVersionProp;

        // properties
        public byte channel
        {
            get
            {
                return channelProp;
            }
            set
            {
                channelProp = value;
            }
        }

        public string pcifFirmwareVersion
        {
            get
            {
                return pcifFirmwareVersionProp;
            }
            set
            {
                pcifFirmwareVersionProp = value;
            }
        }

        /// <summary>
        /// Looks for USB devices, connects if found
        /// </summary>
        /// <returns>true if connected, false if not</returns>
        private bool connectUsb()
        {
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
            UInt32 ftdiDeviceCount = 0;

            // don't bother if already connected
            if ( (connectionStatus == ConnectionType.PCIF_CONNECTED) || (connectionStatus == ConnectionType.REPEATER_CONNECTED) )
            {
                return true;
            }

            // Determine the number of FTDI devices connected to the machine
            ftStatus = myFtdiDevice.GetNumberOfDevices(ref ftdiDeviceCount);

            // A connection is only attempted when exactly one FTDI device is present. With zero or
            // several devices, nothing is opened.
            if (ftdiDeviceCount != 1) // just try to connect if there's only one device available
            {
                return false;
            }

            // Repeater descriptions are tried before PCIF descriptions, and the first one that
            // opens decides the connection type.
            ftStatus = myFtdiDevice.OpenByDescription("QUALARA ClassFive Repeater");
            if (ftStatus == FTDI.FT_STATUS.FT_OK) { connectionStatus = ConnectionType.REPEATER_CONNECTED; }

            if (connectionStatus == ConnectionType.NOT_CONNECTED)
            {
                ftStatus = myFtdiDevice.OpenByDescription("WELVANIX Roadrunner Repeater");
                if (ftStatus == FTDI.FT_STATUS.FT_OK) { connectionStatus = ConnectionType.REPEATER_CONNECTED; }
            }

            if (connectionStatus == ConnectionType.NOT_CONNECTED)
            {
                ftStatus = myFtdiDevice.OpenByDescription("QUALARA ClassFive PCIF");
                if (ftStatus == FTDI.FT_STATUS.FT_OK) { connectionStatus = ConnectionType.PCIF_CONNECTED; 
                // The PCIF timer is one-shot. It is restarted in the elapsed handler and on every
                // received frame, so it keeps pinging during silence.
                pcifTimeoutTimer.Elapsed += new ElapsedEventHandler(pcifTimeoutTimerElapsed);
                pcifTimeoutTimer.AutoReset = false;
                pcifTimeoutTimer.Start();
                }
            }

            if (connectionStatus == ConnectionType.NOT_CONNECTED)
            {
                ftStatus = myFtdiDevice.OpenByDescription("WELVANIX Roadrunner PCIF");
                if (ftStatus == FTDI.FT_STATUS.FT_OK) { connectionStatus = ConnectionType.PCIF_CONNECTED; 
                pcifTimeoutTimer.Elapsed += new ElapsedEventHandler(pcifTimeoutTimerElapsed);
                pcifTimeoutTimer.AutoReset = false;
                pcifTimeoutTimer.Start();
                }
            }

            if (connectionStatus == ConnectionType.NOT_CONNECTED) { return false; }

            ftStatus = myFtdiDevice.ResetDevice();
            // The link runs at 38400 baud, with a 75 ms read timeout and no write timeout.
            ftStatus = myFtdiDevice.SetBaudRate(38400);
            ftStatus = myFtdiDevice.SetTimeouts(75, 0);
            ftStatus = myFtdiDevice.SetFlowControl(0x100, 0x00, 0x00);

            // The read worker is static, so only one is ever started, however many instances are
            // created.
            if (readWorkerThread == null)
            {
                // create a new thread for reading from USB
                readWorkerThread = new BackgroundWorker();
                readWorkerThread.WorkerReportsProgress = true;
                readWorkerThread.WorkerSupportsCancellation = false;
                readWorkerThread.DoWork += new DoWorkEventHandler(readThread);
                readWorkerThread.ProgressChanged += new ProgressChangedEventHandler(processUsbMessages);
                // ProgressChanged is raised on the synchronisation context where RunWorkerAsync is
                // called, so decoded events reach that thread rather than the read loop.
                readWorkerThread.RunWorkerAsync();
            }

            if (connectionStatus == ConnectionType.PCIF_CONNECTED) 
            { 
                // ping the PCIF if the USB connected is a PCIF so we get its firmware version
                pingPCIF(); 
            }
            else if (connectionStatus == ConnectionType.REPEATER_CONNECTED)
            {
                // send a wakeup message to the repeater
                List<byte> newMsg;

                newMsg = new List<byte>();
                newMsg.Add(0xFE);
                newMsg.Add(0xED);
                newMsg.Add(0x00);
                newMsg.Add(0x06);
                newMsg.Add(0x00);
                newMsg.Add(0x00);
                newMsg.Add(0x00);

                // Repeaters get the same empty type-0 frame that pingPCIF sends.
                CalcChecksumAndCheckForFE(newMsg);
                byte[] repByteArray = newMsg.ToArray();
                sendMessage(repByteArray, repByteArray.Length);
            }

            return true;
        }

        /// <summary>
        /// Callback for timeouts on the PCIF timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pcifTimeoutTimerElapsed(object sender, System.EventArgs e)
        {
            // This is raised on a thread-pool thread, so the ping goes through the mutex in
            // sendMessage.
            pingPCIF();
            pcifTimeoutTimer.Start();
        }

        /// <summary>
        /// Sends a ping to the PCIF
        /// </summary>
        private void pingPCIF()
        {
            List<byte> newMsg;

            newMsg = new List<byte>();
            newMsg.Add(0xFE);
            newMsg.Add(0xED);
            newMsg.Add(0x00);
            newMsg.Add(0x06);
            newMsg.Add(0x00);
            newMsg.Add(0x00);
            newMsg.Add(0x00);

            CalcChecksumAndCheckForFE(newMsg);
            byte[] repByteArray = newMsg.ToArray();
            sendMessage(repByteArray, repByteArray.Length);
        }

        /// <summary>
        /// A thread that reads from the USB device and generates new messages as necessary
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readThread(object sender, DoWorkEventArgs e)
        {
            byte[] usbReadBuffer = new byte[65536];
            UInt32 numBytesRead = 0;
            UInt32 numBytesInRx = 0;

            while (true)
            {
                try
                {
                    // Wait for received data
                    myFtdiDevice.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR, dataRx);
                    // dataRx starts signalled, so the first pass reads without waiting. Later
                    // passes block until the driver reports received characters.
                    dataRx.WaitOne();
                    // The mutex keeps the read and sendMessage from using the driver handle at the
                    // same time.
                    readThreadMutex.WaitOne();
                    myFtdiDevice.GetRxBytesAvailable(ref numBytesInRx);
                    myFtdiDevice.Read(usbReadBuffer, numBytesInRx, ref numBytesRead);
                    readThreadMutex.ReleaseMutex();

                    processBytesRead(usbReadBuffer, numBytesRead);
                }

                catch (TimeoutException)
                {
                }
            }
        }

        /// <summary>
        /// Processes new bytes read from the USB driver
        /// </summary>
        /// <param name="buff">Read buffer</param>
        /// <param name="bytesRead">Number of bytes in read buffer</param>
        private void processBytesRead(byte[] buff, UInt32 bytesRead)
        {
            // this state machine processes incoming data
            for (int byteCnt = 0; byteCnt < bytesRead; byteCnt++)
            {
                byte inByte = buff[byteCnt];
                // A held 0xFE followed by any other byte marks a new frame start inside the
                // current one. The partial frame is dropped, and the held 0xFE is the new frame's
                // preamble, so a following 0xED goes on with that frame.
                if (fePending && (inByte != 0xFE))
                {
                    msgPtr = (inByte == 0xED) ? 2 : 0;
                    checksum = 0;
                    fePending = false;
                    continue;
                }
                // A 0xFE after the two preamble bytes, checksum included, is escaped: 0xFE 0xFE
                // stands for one literal 0xFE. The first 0xFE is held back with fePending set, and
                // the second is then treated as data.
                if ((msgPtr > 1) && (inByte == 0xFE) && (msgPtr <= msgLength + 1))
                {
                    if (fePending == false)
                    {
                        fePending = true;
                        continue;
                    }
                    else
                    {
                        fePending = false;
                    }
                }

                if ((msgPtr == 0) && (inByte == 0xFE))    // found the preamble byte, PCIF messages always start with 0xFE
                {
                    msgPtr++;
                }
                else if ((msgPtr == 1) && (inByte != 0xED))
                {
                    msgPtr = 0;
                    checksum = 0;
                }
                else if ((msgPtr == 1) && (inByte == 0xED))   // found the next preamble byte, PCIF messages always have this byte after 0xFE
                {
                    msgPtr++;
                }
                else if (msgPtr == 2)   // this is the high byte of the message length
                {
                    msgLength = (ushort)(inByte << 8);
                    checksum += inByte;
                    msgPtr++;
                }
                else if (msgPtr == 3)   // this is the low byte of the message length
                {
                    msgLength += inByte;
                    checksum += inByte;
                    msgPtr++;
                }
                else if (msgPtr > 3)    // this pointer has to be 4 or higher to get inside the message body
                {
                    // msgLength counts the two length bytes, the body and one more, so the body is
                    // msgLength - 3 bytes. For example, a ping carries length 6: four header
                    // bytes, three body bytes at msgPtr 4 to 6, and then the checksum byte at
                    // msgPtr 7.
                    if (msgPtr > (msgLength))    // this byte is the checksum for the message.
                    {
                        // Restarting the one-shot PCIF timer on every completed frame, good
                        // checksum or bad, means a ping is only sent after two seconds with no
                        // frame from the PCIF.
                        if (connectionStatus == ConnectionType.PCIF_CONNECTED)
                        {
                            pcifTimeoutTimer.Start();
                        }
                        // The receive checksum is the byte sum, modulo 256, of the two length
                        // bytes and the body. It matches what CalcChecksumAndCheckForFE sends. A
                        // frame with a wrong checksum is dropped silently.
                        if (checksum == inByte)  // found checksum
                        {
                            // the message checksum does not include the preamble char or the two bytes containing the message length
                            if (currentMsgBuff[0] == 0xFF)      // PCIF message ID
                            {
                                // Every decoder is passed the body length (msgLength - 3), not the
                                // raw length field.
                                decodePCIFStatusMessage(currentMsgBuff, msgLength - 3);
                            }
                            else if(currentMsgBuff[0] == 0xF4)  // PCIF link broadcast
                            {
                                decodePCIFLinkLevelsMessage(currentMsgBuff, msgLength - 3);
                            }
                            else if (currentMsgBuff[0] == 0xC0)  // PCIF programming message ID
                            {
                                decodeProgrammingMessage(currentMsgBuff, msgLength - 3);
                            }
                            else if (currentMsgBuff[0] == 0xD0)  // Repeater message ID
                            {
                                decodeRepeaterStatusMessage(currentMsgBuff, msgLength - 3);
                            }
                            else    // starter message ID
                            {
                                byte senderId;
                                MessageType msgType;

                                // For timer and starter traffic, the low six bits of body byte 2
                                // are the sender ID and byte 4 is the message type. Each type is
                                // only decoded when its sender ID is in the range accepted below,
                                // and other frames are ignored.
                                senderId = (byte)(currentMsgBuff[2] & 0x3F);
                                msgType = (MessageType)(currentMsgBuff[4]);
                                switch (msgType)
                                {
                                    case MessageType.SPLIT_TIME:
                                    {
                                        if (!(senderId >= 1 && senderId <= 30))
                                            break;
                                        decodeSplitTimesMessage(currentMsgBuff, msgLength - 3);
                                        break;
                                    }
                                    case MessageType.FINISH_TIME:
                                    {
                                        if (!((senderId == 0) || (senderId == 31) || (senderId == 32) || (senderId == 33)))
                                            break;
                                        decodeFinishTimeMessage(currentMsgBuff, msgLength - 3);
                                        break;
                                    }
                                    case MessageType.TIMER_STATUS:
                                    {
                                        if (!(senderId >= 0 && senderId <= 34))
                                            break;
                                        decodeTimerStatusMessage(currentMsgBuff, msgLength - 3);
                                        break;
                                    }
                                    case MessageType.GROUP_TIMER_RACE_TIMES:
                                    {
                                        decodeGroupTimerRaceTimesMessage(currentMsgBuff, msgLength - 3);
                                        break;
                                    }
                                    case MessageType.LANE_TIMER_RACE_TIMES:
                                    {
                                        if (!(senderId >= 1 && senderId <= 30))
                                            break;
                                        decodeLaneTimerRaceTimesMessage(currentMsgBuff, msgLength - 3);
                                        break;
                                    }
                                    case MessageType.STARTER_MESSAGE:
                                    {
                                        if (!(senderId == 63 || senderId == 0))
                                            break;
                                        decodeStarterMessage(currentMsgBuff, msgLength - 3);                                        
                                        break;
                                    }
                                }                           
                            }



                        }
                        msgPtr = 0;
                        checksum = 0;
                    }
                    else
                    {
                        // The body is stored from index 0, so currentMsgBuff[0] holds the message
                        // ID used to dispatch the frame above. The 65536-byte buffer covers any
                        // 16-bit length.
                        currentMsgBuff[msgPtr - 4] = inByte;
                        checksum += inByte;
                        msgPtr++;
                    }
                }
            }
        }

        /// <summary>
        /// Called from the read thread to alert the UI thread so it can process new messages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void processUsbMessages(object sender, ProgressChangedEventArgs e)
        {
            int messageId = e.ProgressPercentage;
            // ProgressPercentage carries the message type or ID rather than a percentage.
            // UserState carries the decoded struct.
            switch (messageId)
            {
                case (int)MessageType.SPLIT_TIME:
                    SplitTimeMessage splitTimeMsg = (SplitTimeMessage)e.UserState;
                    // Events are invoked without a null check, so each one needs a handler
                    // attached before its message type can arrive.
                    TimerSplitTimeMessageArrived(splitTimeMsg);
                    break;

                case (int)MessageType.FINISH_TIME:
                    PlaceTimeMessage finishTimeMsg = (PlaceTimeMessage)e.UserState;
                    TimerFinishTimeMessageArrived(finishTimeMsg);
                    break;

                case (int)MessageType.TIMER_STATUS:
                    TimerStatusMessage timerStatusMsg = (TimerStatusMessage)e.UserState;
                    TimerStatusMessageArrived(timerStatusMsg);
                    break;

                case (int)MessageType.GROUP_TIMER_RACE_TIMES:
                    GroupTimerRaceTimesMessage groupTimerRaceTimesMessage = (GroupTimerRaceTimesMessage)e.UserState;
                    GroupTimerRaceTimesMessageArrived(groupTimerRaceTimesMessage);
                    break;

                case (int)MessageType.LANE_TIMER_RACE_TIMES:
                    LaneTimerRaceTimesMessage laneTimerRaceTimesMessage = (LaneTimerRaceTimesMessage)e.UserState;
                    LaneTimerRaceTimesMessageArrived(laneTimerRaceTimesMessage);
                    break;

                case (int)MessageType.STARTER_MESSAGE:
                    StarterMessage starterMessage = (StarterMessage)e.UserState;
                    // State 0 always raises the config event, and this happens before the switch
                    // below.
                    if(starterMessage.state == (SystemState)(0x00))
                    {
                        StarterConfigMessageArrived(starterMessage);
                    }
                    switch (starterMessage.state)
                    {
                        case SystemState.CONFIG:
                            StarterConfigMessageArrived(starterMessage);
                            break;
                        case SystemState.STOP:
                            StarterStoppedMessageArrived(starterMessage);
                            break;
                        case SystemState.RESET:
                            StarterResetMessageArrived(starterMessage);
                            break;
                        case SystemState.RUN:
                            StarterRunningMessageArrived(starterMessage);
                            break;
                        case SystemState.SYNC:
                            break;
                    }
                    break;

                case (int)MessageId.PCIF_MSG:
                    PCIFMessage pcifMsg = (PCIFMessage)e.UserState;
                    PCIFMessageArrived(pcifMsg);
                    break;

                case (int)MessageId.PCIF_LINK_BROADCAST:
                    PCIFLinkLevelsMessage pcifLinkLevelsMsg = (PCIFLinkLevelsMessage)e.UserState;
                    PCIFLinkLevelsMessageArrived(pcifLinkLevelsMsg);
                    break;

                case (int)MessageId.PROGRAMMING_MSG:
                    ProgrammingMessage progMsg = (ProgrammingMessage)e.UserState;
                    ProgrammingMessageArrived(progMsg);
                    break;

                case (int)MessageId.REPEATER_STATUS_MSG:
                    RepeaterMessage repeaterStatusMessage = (RepeaterMessage)e.UserState;
                    RepeaterMessageArrived(repeaterStatusMessage);
                    break;

                default:
                    break;

            }
        }

        /// <summary>
        /// Sends a message via the USB driver
        /// </summary> 
        /// <param name="message">Message to send</param> 
        /// <param name="numOfBytesToWrite">Number of bytes in message to send</param> 
        public TransferStatus sendMessage(byte[] message, int numOfBytesToWrite)
        {
            if (connectionStatus == ConnectionType.NOT_CONNECTED)
            {
                // Nothing is written, and the mutex is not taken, when no device was opened.
                return TransferStatus.DEVICE_NOT_FOUND;
            }

            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
            UInt32 numBytesWritten = 0;
            TransferStatus transferStatus = new TransferStatus();
            // This is the same mutex the read thread holds while it reads.
            readThreadMutex.WaitOne();
            ftStatus = myFtdiDevice.Write(message, numOfBytesToWrite, ref numBytesWritten);
            readThreadMutex.ReleaseMutex();
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                transferStatus = TransferStatus.ERROR;
            }
            else
            {
                transferStatus = TransferStatus.OK;
            }
            return transferStatus;
        }

        /// <summary>
        /// data must be exactly PROG_FILE_SIZE bytes. A null array throws when its length is read.
        /// </summary>
        public ProgrammingStatus programDevice(byte[] data, TargetDevice deviceType)
        {
            // sanity check on the amount of data in the file
            if (data.Length != PROG_FILE_SIZE)
            {
                return ProgrammingStatus.BAD_FILE_WRONG_SIZE;
            }

            // convert the byte array into structured data
            progFileStruct = (sProgFile)RawDataToObject(ref  data, typeof(sProgFile));

            // check the header bytes to see if the data looks legitimate
            if ((progFileStruct.info[20] != 0x00) ||
                (progFileStruct.info[21] != 'C') ||
                (progFileStruct.info[22] != '5') ||
                (progFileStruct.info[23] != 'S'))
            {
                return ProgrammingStatus.BAD_FILE_BAD_DATA;
            }

            // make sure the target device type matches what's in the file
            if (progFileStruct.device != ((byte)deviceType))
            {
                return ProgrammingStatus.BAD_FILE_WRONG_DEVICE_TYPE;
            }

            // clear any earlier cancel request
            cancelProgrammingFlag = false;

            // create a new thread to run the programming routine
            Thread programmingThread = new Thread(new ThreadStart(program));
            programmingThread.Name = "Programming Thread";
            programmingThread.IsBackground = true;
            programmingThread.Start();

            return ProgrammingStatus.OK;
        }

        /// <summary>
        /// Cancels any current programming operation
        /// </summary>
        public void cancelProgramming()
        {
            // The static flag is read by the programming thread before each block. The two
            // messages below are the same 0x11 and 0x14 commands that the programming sequence
            // uses for its end and reset steps.
            cancelProgrammingFlag = true;
            // send some cancel messages so the device knows to reset anything it was buffering up during the programming process
            List<byte> newMsg;

            newMsg = new List<byte>();
            newMsg.Clear();
            newMsg.Add(0xFE);
            newMsg.Add(0xED);
            newMsg.Add(0x00);
            newMsg.Add(0x07);
            newMsg.Add(0xC0);
            newMsg.Add(0x11);
            newMsg.Add(0x00);
            newMsg.Add(0x00);

            CalcChecksumAndCheckForFE(newMsg);
            byte[] repByteArray = newMsg.ToArray();
            sendMessage(repByteArray, repByteArray.Length);

            newMsg.Clear();
            newMsg.Add(0xFE);
            newMsg.Add(0xED);
            newMsg.Add(0x00);
            newMsg.Add(0x07);
            newMsg.Add(0xC0);
            newMsg.Add(0x14);
            newMsg.Add(0x00);
            newMsg.Add(0x00);

            CalcChecksumAndCheckForFE(newMsg);
            repByteArray = newMsg.ToArray();
            sendMessage(repByteArray, repByteArray.Length);

            ProgrammingMessage progMsg;
            progMsg = new ProgrammingMessage();

            progMsg.status = ProgrammingStatus.PROGRAMMING_CANCELLED;
            progMsg.progress = 0;
        }

        /// <summary>
        /// Converts raw data to a structure
        /// </summary>
        /// <param name="rawData">Data to convert to a structure</param>
        /// <param name="overlayType">Type of structure to which the raw data should be converted</param>
        /// <returns></returns>
        static object RawDataToObject(ref byte[] rawData, Type overlayType)
        {
            object retObject = null;
            // The array is pinned so its address stays fixed while PtrToStructure copies from it.
            // It is freed even if the copy throws.
            GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            try
            {
                retObject = Marshal.PtrToStructure(h.AddrOfPinnedObject(), overlayType);
            }
            finally
            {
                h.Free();
            }
            return retObject;
        }

        /// <summary>
        /// Handles programming the device
        /// </summary>
        private void program()
        {
            byte[] progMsg;
            byte progDevice;
            List<byte> newMsg;

            progDevice = progFileStruct.device;
            newMsg = new List<byte>();
            newMsg.Clear();
            newMsg.Add(0xFE);
            newMsg.Add(0xED);
            newMsg.Add(0);
            newMsg.Add(7);
            newMsg.Add(0xC0);
            newMsg.Add(0x10);
            newMsg.Add(PAGE_CNT);
            newMsg.Add(progDevice);
            CalcChecksumAndCheckForFE(newMsg);
            progMsg = newMsg.ToArray();
            sendMessage(progMsg, progMsg.Length);

            // Each step of the programming handshake waits up to four seconds for a 0xC0 reply.
            // decodeProgrammingMessage, running on the read thread, stores the reply in the static
            // progMsgType, progData1 and progData2 and then signals this handle.
            bool wasSignaled = progEventWaitHandle.WaitOne(4000);

            ProgrammingMessage progMsg2;
            if (wasSignaled == false)
            {
                progMsg2 = new ProgrammingMessage();
                progMsg2.status = ProgrammingStatus.COMMUNICATION_ERROR;
                progMsg2.progress = 0;
                readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                return;
            }
            // The start reply must echo the page count and the device byte that were sent.
            // Anything else aborts the run before any code is sent.
            if(progMsgType != PROG_START ||
               progData1 != PAGE_CNT ||
               progData2 != progDevice)
            {
                progMsg2 = new ProgrammingMessage();
                progMsg2.status = ProgrammingStatus.COMMUNICATION_ERROR;
                progMsg2.progress = 0;
                readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);

                return;
            }

            // download all the program code to the base
            // for each page
            for (byte pageCnt = 0; pageCnt < PAGE_CNT; pageCnt++)
            {
                // for each block
                for (byte blockCnt = 0; blockCnt < (BLOCK_CNT); blockCnt++)
                {
                    // Cancellation is checked only between blocks, so a block already sent still
                    // waits for its reply or for the timeout.
                    if (cancelProgrammingFlag == true)
                    {
                        ProgrammingMessage programmingCancelledMsg;
                        programmingCancelledMsg = new ProgrammingMessage();
                        programmingCancelledMsg.status = ProgrammingStatus.PROGRAMMING_CANCELLED;
                        programmingCancelledMsg.progress = 0;
                        readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, programmingCancelledMsg);
                        return;
                    }
                    newMsg.Clear();
                    newMsg.Add(0xFE);
                    newMsg.Add(0xED);
                    newMsg.Add(0);
                    // Length 71 gives a body of 68 bytes: 0xC0, 0x12, the block index, the block
                    // checksum and 64 data bytes.
                    newMsg.Add(71);
                    newMsg.Add(0xC0);
                    newMsg.Add(0x12);
                    newMsg.Add(blockCnt);
                    newMsg.Add(progFileStruct.page[pageCnt].block[blockCnt].chksum);
                    foreach (byte dataByte in progFileStruct.page[pageCnt].block[blockCnt].data)
                    {
                        newMsg.Add(dataByte);
                    }
                    CalcChecksumAndCheckForFE(newMsg);
                    progMsg = newMsg.ToArray();
                    sendMessage(progMsg, progMsg.Length);

                    wasSignaled = progEventWaitHandle.WaitOne(4000);
                    if (wasSignaled == false)
                    {
                        progMsg2 = new ProgrammingMessage();
                        progMsg2.status = ProgrammingStatus.COMMUNICATION_ERROR;
                        progMsg2.progress = 0;
                        readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                        return;
                    }
                    // Every block must be acknowledged with its own index before the next one is
                    // sent. A stale or mismatched reply aborts the whole run.
                    if(progMsgType != LOAD_BLOCK ||
                       progData1 != blockCnt)
                    {
                        System.Console.WriteLine("here " + progMsgType.ToString() + "  " + progData1.ToString() + "  " + blockCnt.ToString());
                        progMsg2 = new ProgrammingMessage();
                        progMsg2.status = ProgrammingStatus.COMMUNICATION_ERROR_BLOCK_ERROR;
                        progMsg2.progress = 0;
                        readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                        return;
                    }
                }
                // send the load "page" message
                newMsg.Clear();
                newMsg.Add(0xFE);
                newMsg.Add(0xED);
                newMsg.Add(0);
                newMsg.Add(7);
                newMsg.Add(0xC0);
                newMsg.Add(0x13);
                newMsg.Add(pageCnt);
                newMsg.Add(progFileStruct.page[pageCnt].chksum);
                CalcChecksumAndCheckForFE(newMsg);
                progMsg = newMsg.ToArray();
                sendMessage(progMsg, progMsg.Length);
                wasSignaled = progEventWaitHandle.WaitOne(4000);
                if (wasSignaled == false)
                {
                    progMsg2 = new ProgrammingMessage();
                    progMsg2.status = ProgrammingStatus.BASE_NOT_RESPONDING;
                    progMsg2.progress = 0;
                    readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                    return;
                }
                if (progMsgType != LOAD_PAGE ||
                   progData1 != pageCnt)
                {
                    progMsg2 = new ProgrammingMessage();
                    progMsg2.status = ProgrammingStatus.COMMUNICATION_ERROR;
                    progMsg2.progress = 0;
                    readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                    return;
                }

                progMsg2 = new ProgrammingMessage();
                progMsg2.status = ProgrammingStatus.OK;
                // Progress counts completed pages. For example, after page index 28, progress is
                // (28 + 1) * 100 / 58 = 50.
                progMsg2.progress = (pageCnt + 1) * 100 / PAGE_CNT;
                readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);

            }

            // send the load "job" message
            newMsg.Clear();
            newMsg.Add(0xFE);
            newMsg.Add(0xED);
            newMsg.Add(0);
            newMsg.Add(7);
            newMsg.Add(0xC0);
            newMsg.Add(0x11);
            newMsg.Add(1);
            newMsg.Add(progFileStruct.chksum);
            CalcChecksumAndCheckForFE(newMsg);
            progMsg = newMsg.ToArray();
            sendMessage(progMsg, progMsg.Length);
            wasSignaled = progEventWaitHandle.WaitOne(4000);
            if (wasSignaled == false)
            {
                progMsg2 = new ProgrammingMessage();
                progMsg2.status = ProgrammingStatus.BASE_NOT_RESPONDING;
                progMsg2.progress = 0;
                readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                return;
            }
            // The end step sends 1 with the file checksum and expects exactly 1 and 0 back. Only
            // then is the reset sent and FINISHED reported.
            if (progMsgType != PROG_END ||
               progData1 != 1 ||
               progData2 != 0)
            {
                progMsg2 = new ProgrammingMessage();
                progMsg2.status = ProgrammingStatus.COMMUNICATION_ERROR;
                progMsg2.progress = 0;
                readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
                return;
            }

            // send the reset device message
            newMsg.Clear();
            newMsg.Add(0xFE);
            newMsg.Add(0xED);
            newMsg.Add(0);
            newMsg.Add(7);
            newMsg.Add(0xC0);
            newMsg.Add(0x14);
            newMsg.Add(0);
            newMsg.Add(0);
            CalcChecksumAndCheckForFE(newMsg);
            progMsg = newMsg.ToArray();
            // No reply is awaited after the reset message.
            sendMessage(progMsg, progMsg.Length);

            progMsg2 = new ProgrammingMessage();
            progMsg2.status = ProgrammingStatus.FINISHED;
            progMsg2.progress = 100;
            readWorkerThread.ReportProgress((int)MessageId.PROGRAMMING_MSG, progMsg2);
        }

        /// <summary>
        /// Decodes received starter messages
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeStarterMessage(byte[] msgBuff, int msgLength)
        {
            StarterMessage starterMessage = new StarterMessage();

            starterMessage.senderId = (byte)(msgBuff[2] & 0x3F);
            starterMessage.state = (SystemState)(msgBuff[3] & 0x1F);
            starterMessage.batteryLevel = (byte)((msgBuff[5] & 0xF0) >> 4);
            // Times arrive as four big-endian bytes and are rounded to the nearest tenth of the
            // raw unit. For example, raw 12345 becomes (12345 + 5) / 10 = 1235.
            UInt32 tempTime = (UInt32)msgBuff[6] << 24 | (UInt32)msgBuff[7] << 16 | (UInt32)msgBuff[8] << 8 | msgBuff[9];
            tempTime += 5;
            tempTime /= 10;
            starterMessage.time = tempTime;
            starterMessage.eventNumber = msgBuff[10];
            starterMessage.heatNumber = msgBuff[11];
            starterMessage.index = msgBuff[12];

            readWorkerThread.ReportProgress((int)MessageType.STARTER_MESSAGE, starterMessage);
        }

        /// <summary>
        /// Decodes received split times messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeSplitTimesMessage(byte[] msgBuff, int msgLength)
        {
            SplitTimeMessage splitTimeMessage = new SplitTimeMessage();

            splitTimeMessage.timerNumber = (byte)(msgBuff[2] & 0x3F);
            // The lane is the timer number modulo 10, with timers 10, 20 and 30 forced to lane 10.
            // For example, timer 13 maps to lane 3.
            splitTimeMessage.lane = (byte)(splitTimeMessage.timerNumber % 10);
            if ((splitTimeMessage.timerNumber == 10) || (splitTimeMessage.timerNumber == 20) || (splitTimeMessage.timerNumber == 30))
            {
                splitTimeMessage.lane = 10;
            }
            splitTimeMessage.batteryLevel = (byte)((msgBuff[5] & 0xF0) >> 4);
            splitTimeMessage.splitNumber = (byte)(msgBuff[5] & 0x0F);
            UInt32 tempTime = (UInt32)msgBuff[6] << 24 | (UInt32)msgBuff[7] << 16 | (UInt32)msgBuff[8] << 8 | msgBuff[9];
            tempTime += 5;
            tempTime /= 10;
            splitTimeMessage.time = tempTime;
            splitTimeMessage.index = msgBuff[10];

            readWorkerThread.ReportProgress((int)MessageId.SPLIT_TIME, splitTimeMessage);
        }

        /// <summary>
        /// Decodes received final place time messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeFinishTimeMessage(byte[] msgBuff, int msgLength)
        {
            PlaceTimeMessage finishTimeMessage = new PlaceTimeMessage();

            // The four group timer sender IDs 0, 0x1F, 0x20 and 0x21 are renumbered to timers 1 to
            // 4. Any other ID leaves timerNumber at its default.
            if((msgBuff[2] & 0x3F) == 0x00)
            {
                finishTimeMessage.timerNumber = 1;
            }
            else if((msgBuff[2] & 0x3F) == 0x1F)
            {
                finishTimeMessage.timerNumber = 2;
            }
            else if((msgBuff[2] & 0x3F) == 0x20)
            {
                    finishTimeMessage.timerNumber = 3;
            }
            else if((msgBuff[2] & 0x3F) == 0x21)
            {
                finishTimeMessage.timerNumber = 4;
            }

            finishTimeMessage.state = (SystemState)(msgBuff[3] & 0x1F);
            finishTimeMessage.batteryLevel = (byte)((msgBuff[5] & 0xF0) >> 4);
            // The place number is 12 bits: the low nibble of byte 5 followed by byte 6. The
            // battery level takes the high nibble of the same byte.
            finishTimeMessage.placeNumber = (UInt16)((msgBuff[5] & 0x0F) << 8 | msgBuff[6]);
            UInt32 tempPlaceTime = (UInt32)msgBuff[7] << 24 | (UInt32)msgBuff[8] << 16 | (UInt32)msgBuff[9] << 8 | msgBuff[10];
            tempPlaceTime += 5;
            tempPlaceTime /= 10;
            finishTimeMessage.placeTime = tempPlaceTime;
            finishTimeMessage.index = msgBuff[11];

            readWorkerThread.ReportProgress((int)MessageId.FINISH_TIME, finishTimeMessage);
        }

        /// <summary>
        /// Decodes received timer status messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeTimerStatusMessage(byte[] msgBuff, int msgLength)
        {
            TimerStatusMessage timerStatusMessage = new TimerStatusMessage();


            timerStatusMessage.timerNumber = (byte)(msgBuff[2] & 0x3F);
            Console.WriteLine("Stat Mess " + timerStatusMessage.timerNumber);
            // As for split and lane race times, timers 10, 20 and 30 give lane 10 and the others
            // their number modulo 10. For example, timer 13 gives lane 3.
            timerStatusMessage.lane = ((byte)((timerStatusMessage.timerNumber - 1) % 10 + 1));
            timerStatusMessage.state = (SystemState)(msgBuff[3] & 0x1F);
            timerStatusMessage.batteryLevel = (byte)((msgBuff[5] & 0xF0) >> 4);
            timerStatusMessage.numberOfRaces = (UInt16)((msgBuff[5] & 0x03) << 8 | msgBuff[6]);

            readWorkerThread.ReportProgress((int)MessageId.TIMER_STATUS, timerStatusMessage);
        }

        /// <summary>
        /// Decodes received group timer race times messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeGroupTimerRaceTimesMessage(byte[] msgBuff, int msgLength)
        {
            GroupTimerRaceTimesMessage groupTimerRaceTimesMessage = new GroupTimerRaceTimesMessage();

            if ((msgBuff[2] & 0x3F) == 0x00)
            {
                groupTimerRaceTimesMessage.timerNumber = 1;
            }
            else if ((msgBuff[2] & 0x3F) == 0x1F)
            {
                groupTimerRaceTimesMessage.timerNumber = 2;
            }
            else if ((msgBuff[2] & 0x3F) == 0x20)
            {
                groupTimerRaceTimesMessage.timerNumber = 3;
            }
            else if ((msgBuff[2] & 0x3F) == 0x21)
            {
                groupTimerRaceTimesMessage.timerNumber = 4;
            }

            groupTimerRaceTimesMessage.times = new List<UInt32>();
            groupTimerRaceTimesMessage.batteryLevel = (byte)((msgBuff[5] & 0xF0) >> 4);
            groupTimerRaceTimesMessage.raceNumber = (UInt16)((msgBuff[5] & 0x03) << 8 | msgBuff[6]);
            groupTimerRaceTimesMessage.eventNumber = msgBuff[7];
            groupTimerRaceTimesMessage.heatNumber = msgBuff[8];
            groupTimerRaceTimesMessage.totalPlaces = (UInt16)(msgBuff[9] << 8 | msgBuff[10]);
            groupTimerRaceTimesMessage.firstPlaceInThisMessage = (UInt16)(msgBuff[11] << 8 | msgBuff[12]);
            // Group times start at body offset 13, four bytes each. For example, a body of 27
            // bytes holds (27 - 13) / 4 = 3 places. A trailing partial entry is ignored.
            int placesInMessage = (msgLength - 13) / 4;
            groupTimerRaceTimesMessage.placesInMessage = placesInMessage;
            for (int timeCnt = 0; timeCnt < placesInMessage; timeCnt++)
            {

                UInt32 tempTime = (UInt32)msgBuff[13 + (timeCnt * 4)] << 24 | (UInt32)msgBuff[14 + (timeCnt * 4)] << 16 | (UInt32)msgBuff[15 + (timeCnt * 4)] << 8 | msgBuff[16 + (timeCnt * 4)];
                tempTime += 5;
                tempTime /= 10;

                groupTimerRaceTimesMessage.times.Add(tempTime);
            }

            readWorkerThread.ReportProgress((int)MessageId.GROUP_TIMER_RACE_TIMES, groupTimerRaceTimesMessage);
        }

        /// <summary>
        /// Decodes received lane timer race times messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeLaneTimerRaceTimesMessage(byte[] msgBuff, int msgLength)
        {
            LaneTimerRaceTimesMessage laneTimerRaceTimesMessage = new LaneTimerRaceTimesMessage();

            laneTimerRaceTimesMessage.times = new List<UInt32>();

            laneTimerRaceTimesMessage.timerNumber = (byte)(msgBuff[2] & 0x3F);
            laneTimerRaceTimesMessage.lane = (byte)(laneTimerRaceTimesMessage.timerNumber % 10);
            if ((laneTimerRaceTimesMessage.timerNumber == 10) || (laneTimerRaceTimesMessage.timerNumber == 20) || (laneTimerRaceTimesMessage.timerNumber == 30))
            {
                laneTimerRaceTimesMessage.lane = 10;
            }
            laneTimerRaceTimesMessage.batteryLevel = (byte)((msgBuff[5] & 0xF0) >> 4);
            laneTimerRaceTimesMessage.raceNumber = (UInt16)((msgBuff[5] & 0x03) << 8 | msgBuff[6]);
            laneTimerRaceTimesMessage.eventNumber = msgBuff[7];
            laneTimerRaceTimesMessage.heatNumber = msgBuff[8];
            // Lane times start at body offset 9, four bytes each. Zero times are skipped, so the
            // list can be shorter than the number of entries.
            int timesInMessage = (msgLength - 9) / 4;
            for (int timeCnt = 0; timeCnt < timesInMessage; timeCnt++)
            {

                UInt32 tempTime = (UInt32)msgBuff[9 + (timeCnt * 4)] << 24 | (UInt32)msgBuff[10 + (timeCnt * 4)] << 16 | (UInt32)msgBuff[11 + (timeCnt * 4)] << 8 | msgBuff[12 + (timeCnt * 4)];
                tempTime += 5;
                tempTime /= 10;

                if (tempTime > 0)
                {
                    laneTimerRaceTimesMessage.times.Add(tempTime);
                }

            }

            readWorkerThread.ReportProgress((int)MessageId.LANE_TIMER_RACE_TIMES, laneTimerRaceTimesMessage);
        }

        /// <summary>
        /// Decodes received PCIF status messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodePCIFStatusMessage(byte[] msgBuff, int msgLength)
        {
            PCIFMessage pcifMessage = new PCIFMessage();

            // The channel and firmware version are cached on the instance as well, so the channel
            // and pcifFirmwareVersion properties reflect the latest PCIF status frame.
            channelProp = (byte)(msgBuff[1] & 0x0F);
            pcifMessage.channel = channelProp;
            byte[] firmware = new byte[5];
            // The firmware version is the five ASCII bytes at body offsets 2 to 6.
            Array.Copy(msgBuff, 2, firmware, 0, 5);
            string firmwareString = Encoding.ASCII.GetString(firmware);
            pcifFirmwareVersionProp = firmwareString;
            pcifMessage.firmwareVersion = pcifFirmwareVersionProp;

            readWorkerThread.ReportProgress((int)MessageId.PCIF_MSG, pcifMessage);
        }

        /// <summary>
        /// Decodes PCIF link levels messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodePCIFLinkLevelsMessage(byte[] msgBuff, int msgLength)
        {
            PCIFLinkLevelsMessage pcifLinkLevelsMessage = new PCIFLinkLevelsMessage();
            
            pcifLinkLevelsMessage.starter = msgBuff[1];
            pcifLinkLevelsMessage.repeater1 = msgBuff[2];
            pcifLinkLevelsMessage.repeater2 = msgBuff[3];
            pcifLinkLevelsMessage.repeater3 = msgBuff[4];
            pcifLinkLevelsMessage.group1 = msgBuff[5];
            pcifLinkLevelsMessage.group2 = msgBuff[6];
            pcifLinkLevelsMessage.group3 = msgBuff[7];
            pcifLinkLevelsMessage.group4 = msgBuff[8];
            pcifLinkLevelsMessage.lane1 = msgBuff[9];
            pcifLinkLevelsMessage.lane2 = msgBuff[10];
            pcifLinkLevelsMessage.lane3 = msgBuff[11];
            pcifLinkLevelsMessage.lane4 = msgBuff[12];
            pcifLinkLevelsMessage.lane5 = msgBuff[13];
            pcifLinkLevelsMessage.lane6 = msgBuff[14];
            pcifLinkLevelsMessage.lane7 = msgBuff[15];
            pcifLinkLevelsMessage.lane8 = msgBuff[16];
            pcifLinkLevelsMessage.lane9 = msgBuff[17];
            pcifLinkLevelsMessage.lane10 = msgBuff[18];

            readWorkerThread.ReportProgress((int)MessageId.PCIF_LINK_BROADCAST, pcifLinkLevelsMessage);
        }

        /// <summary>
        /// Decodes repeater messages.
        /// </summary>
        /// <param name="msgBuff">Message contents to decode</param>
        /// <param name="msgLength">Number of bytes in msgBuff</param>
        private void decodeRepeaterStatusMessage(byte[] msgBuff, int msgLength)
        {
            RepeaterMessage repeaterMessage = new RepeaterMessage();

            repeaterMessage.channel = (byte)(msgBuff[1] & 0x0F);
            // The top two bits of body byte 1 hold the repeater ID and the low four bits hold the
            // channel.
            repeaterMessage.repeaterId = (byte)((msgBuff[1] & 0xC0) >> 6);

            byte[] firmware = new byte[5];
            Array.Copy(msgBuff, 2, firmware, 0, 5);
            repeaterMessage.firmwareVersion = Encoding.ASCII.GetString(firmware);

            readWorkerThread.ReportProgress((int)MessageId.REPEATER_STATUS_MSG, repeaterMessage);
        }

        // decode programming messages from the base
        private void decodeProgrammingMessage(byte[] msgBuff, int msgLength)
        {
            if(msgBuff[1] == 0x10)
            {
                progMsgType = PROG_START;
                progData1 = msgBuff[2];
                progData2 = msgBuff[3];
            }
            else if(msgBuff[1] == 0x11)
            {
                progMsgType = PROG_END;
                progData1 = msgBuff[2];
                progData2 = msgBuff[3];
            }
            else if(msgBuff[1] == 0x12)
            {
                progMsgType = LOAD_BLOCK;
                progData1 = msgBuff[2];
                progData2 = msgBuff[3];
            }
            else if(msgBuff[1] == 0x13)
            {
                progMsgType = LOAD_PAGE;
                progData1 = msgBuff[2];
                progData2 = msgBuff[3];
            }
            else if(msgBuff[1] == 0x14)
            {
                progMsgType = PROG_RESET;
                progData1 = msgBuff[2];
                progData2 = msgBuff[3];
            }
            // The handle is signalled even for an unrecognised subtype, in which case the previous
            // reply values stay in place. The waiting step then checks them and fails.
            progEventWaitHandle.Set();
        }

        /// <summary>
        /// Calculates a checksum and checks messages for 0xFE bytes. An 0xFE byte 
        /// in the body of the message is indicated by sending a duplicate 0xFE.
        /// The checksum excludes the 0xFE 0xED at the start of the message.
        /// </summary>
        /// <param name="newMsg">List of bytes containing the message. Function overwrites contents</param>
        public static void CalcChecksumAndCheckForFE(List<byte> newMsg)
        {
            // calculate the checksum and insert it in the message
            byte checksum = 0;
            for (int index = 2; index < newMsg.Count; index++)
            {
                checksum += newMsg.ElementAt(index);
            }

            newMsg.Add(checksum);

            // replace any 0xFE in the body of the message with 0xFE 0xFE
            for (int index = 2; index < newMsg.Count; index++)
            {
                if (newMsg.ElementAt(index) == 0xFE)
                {
                    newMsg.Insert(index, 0xFE);
                    // This skips past the pair just formed, so the inserted 0xFE is not seen again
                    // and doubled a second time.
                    index += 1;
                }
            }
        }

        /// <summary>
        /// Gets the current connection status
        /// </summary>
        /// <returns>ConnectionStatus type</returns>
        public ConnectionType getConnectionStatus()
        {
            return connectionStatus;
        }
    }
}
