/*
 * Keeps process-wide settings as public static fields that any code reads and writes directly,
 * with no locking. They cover display and send behaviour, the receive grouping interval, text
 * colors and modem-control flags. The initializers are the defaults used until something assigns a
 * new value.
 */
using Setting.Parameter;
using System.Drawing;
using System.Windows.Forms;

namespace Setting.Parameter
{
    class SettingPara
    {
        
        static public bool m_bRecvShowTime = true;       //显示rev时间开关
        
        static public bool m_bSendShowData = true;       //true时，不显示send数据，仅显示recv。 false时，显示send recv数据
        
        static public bool isRecvHex = false;    //打开串口时，是否设置收发hex
        
        static public int m_iSelectCount = 0;       //手动选中文本字符个数
        
        static public bool m_isShowSend = true;     //send设置显示或隐藏
        
        static public int m_iMiniInterval = 40;       //串口接收数据组包的最小间隔时间

        static public bool m_bSendEnterAuto = true;      //发送框中为ASCLL时，回车时，自动发送
        static public bool m_bSendATAtuoEnter = true;     //AT指令自动添加回车

        static public bool m_bCbxRefreshPort = false;

        static public bool m_bDoubleClickClear = false;

        /// <summary>
        /// Each color is a value-type Color, so reassigning a field changes it for every reader at
        /// once.
        /// </summary>
        static public System.Drawing.Color sendDataColor = System.Drawing.Color.Black;
        static public System.Drawing.Color sendLogDataColor = System.Drawing.Color.Red;

        static public System.Drawing.Color timeStampColor = System.Drawing.Color.Gray;
        static public System.Drawing.Color recvDataColor = System.Drawing.Color.Blue;

        static public int StreamControlIndex = 0;
        /// <summary>
        /// RTS and DTR are serial modem-control lines, and both flags start false.
        /// </summary>
        static public bool RTS = false;
        static public bool DTR = false;

    }
}
