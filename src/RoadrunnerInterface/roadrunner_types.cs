/*
 * Declares the values shared by the device link and the app. Enums cover connection, transfer and
 * firmware-programming outcomes, device and state codes, and message type codes. Structs carry the
 * fields of each decoded message. MessageType and MessageId share the timer codes 1 to 5, while
 * the link's own ids start at 0xC0, so the two ranges never overlap.
 */
using System;
using System.Collections.Generic;

namespace RoadrunnerInterface
{
    public enum ConnectionType
    {
        NOT_CONNECTED,
        PCIF_CONNECTED,
        REPEATER_CONNECTED
    }

    public enum TransferStatus
    {
        OK,
        ERROR,
        DEVICE_NOT_FOUND
    }

    public enum ProgrammingStatus
    {
        OK,
        BAD_FILE_WRONG_SIZE,
        BAD_FILE_BAD_DATA,
        BAD_FILE_WRONG_DEVICE_TYPE,
        COMMUNICATION_ERROR,
        COMMUNICATION_ERROR_BLOCK_ERROR,
        BASE_NOT_RESPONDING,
        PROGRAMMING_CANCELLED,
        FINISHED
    }

    /// <summary>
    /// The device byte of a firmware file.
    /// </summary>
    public enum TargetDevice : byte
    {
        /// <summary>
        /// Because this is a byte enum, a device byte read from a file casts straight to this type;
        /// an unlisted byte still casts but matches neither member.
        /// </summary>
        PCIF = 0x01,
        REPEATER = 0x02
    }

    /// <summary>
    /// The 5-bit state codes. State 0 is raised as config by processUsbMessages itself.
    /// </summary>
    public enum SystemState : byte
    {
        /// <summary>
        /// A 5-bit code can reach 31, but only 1 to 5 are named here; any other code casts to an
        /// unnamed SystemState value.
        /// </summary>
        CONFIG = 0x01,
        STOP = 0x02,
        RESET = 0x03,
        RUN = 0x04,
        SYNC = 0x05
    }

    /// <summary>
    /// The type byte at body offset 4 of timer and starter frames.
    /// </summary>
    public enum MessageType
    {
        SPLIT_TIME = 0x01,
        FINISH_TIME = 0x02,
        TIMER_STATUS = 0x03,
        GROUP_TIMER_RACE_TIMES = 0x04,
        LANE_TIMER_RACE_TIMES = 0x05,
        /// <summary>
        /// MessageId has no member equal to this value, 6, so a switch on MessageId has no case
        /// naming starter frames.
        /// </summary>
        STARTER_MESSAGE = 0x06
    }

    /// <summary>
    /// What the decoders report. The timer values equal MessageType's, because
    /// processUsbMessages switches on MessageType.
    /// </summary>
    public enum MessageId
    {
        SPLIT_TIME = MessageType.SPLIT_TIME,
        FINISH_TIME = MessageType.FINISH_TIME,
        TIMER_STATUS = MessageType.TIMER_STATUS,
        GROUP_TIMER_RACE_TIMES = MessageType.GROUP_TIMER_RACE_TIMES,
        LANE_TIMER_RACE_TIMES = MessageType.LANE_TIMER_RACE_TIMES,
        /// <summary>
        /// The non-timer ids begin at 0xC0, above every MessageType value, so no cast from a timer
        /// type lands on them.
        /// </summary>
        PROGRAMMING_MSG = 0xC0,
        REPEATER_STATUS_MSG = 0xD0,
        PCIF_LINK_BROADCAST = 0xF4,
        /// <summary>
        /// The tests' PCIF status frame starts its body with 0xFF, and their link-levels frame
        /// starts with 0xF4, matching these ids.
        /// </summary>
        PCIF_MSG = 0xFF
    }

    public struct PCIFMessage
    {
        public byte channel;
        public string firmwareVersion;
    }

    /// <summary>
    /// Eighteen one-byte levels in frame order. In the link-levels test frame, after 0xF4, the
    /// bytes 0,0,0,0,0,120,0,0,180 fill starter, the three repeaters, group1, group2 (120), group3,
    /// group4 and lane1 (180).
    /// </summary>
    public struct PCIFLinkLevelsMessage
    {
        public byte starter;
        public byte repeater1;
        public byte repeater2;
        public byte repeater3;
        public byte group1;
        public byte group2;
        public byte group3;
        public byte group4;
        public byte lane1;
        public byte lane2;
        public byte lane3;
        public byte lane4;
        public byte lane5;
        public byte lane6;
        public byte lane7;
        public byte lane8;
        public byte lane9;
        public byte lane10;
    }

    public struct RepeaterMessage
    {
        public byte channel;
        public byte repeaterId;
        public string firmwareVersion;
    }

    public struct SplitTimeMessage
    {
        public byte timerNumber;
        public byte lane;
        public byte batteryLevel;
        public byte splitNumber;
        public UInt32 time;
        public byte index;
    }

    public struct PlaceTimeMessage
    {
        public byte timerNumber;
        public SystemState state;
        public byte batteryLevel;
        public UInt16 placeNumber;
        public UInt32 placeTime;
        public byte index;
    }

    public struct TimerStatusMessage
    {
        public byte timerNumber;
        public byte lane;
        public SystemState state;
        public byte batteryLevel;
        public UInt16 numberOfRaces;
    }

    public struct GroupTimerRaceTimesMessage
    {
        public byte timerNumber;
        public List<UInt32> times;
        public byte batteryLevel;
        public UInt16 raceNumber;
        public byte eventNumber;
        public byte heatNumber;
        public UInt16 totalPlaces;
        /// <summary>
        /// A race can arrive in pieces: totalPlaces counts the whole race and this field gives the
        /// first place in this piece. In the download test, a race of 3 places comes as places 1
        /// and 2, then as place 3.
        /// </summary>
        public UInt16 firstPlaceInThisMessage;
        public int placesInMessage;
    }

    public struct LaneTimerRaceTimesMessage
    {
        public byte timerNumber;
        public byte lane;
        public List<UInt32> times;
        public byte batteryLevel;
        public UInt16 raceNumber;
        public byte eventNumber;
        public byte heatNumber;
    }

    public struct StarterMessage
    {
        public byte senderId;
        public SystemState state;
        public byte batteryLevel;
        public UInt32 time;
        public byte eventNumber;
        public byte heatNumber;
        public byte index;
    }

    public struct ProgrammingMessage
    {
        public ProgrammingStatus status;
        public int progress;
    }
}
