/*
 * Enums that select a checksum algorithm, the format of outgoing data, and what triggers each
 * send.
 */
namespace SerialTool
{
    public enum CRCType
    {
        CRC16_IBM,//0:16
        CRC16_MAXIM,
        CRC16_USB,
        CRC16_MODBUS,
        CRC16_CCITT,
        CRC16_CCITT_FALSE, 
        CRC16_X25,
        CRC16_XMODEM,
        CRC16_DNP,  //8:

        /// <summary>
        /// Values are implicit, so the CRC16 kinds are 0–8 and CRC32 is 9; inserting a member
        /// renumbers everything after it.
        /// </summary>
        CRC32,   //9
        CRC32_MPEG2,  //10
    }
    public enum SendParamFormat
    {
        ASCII,
        Hex,
    }
    public enum SendParamMode
    {
        SendAfterLastSend,
        SendAfterReceived,
    }
}
