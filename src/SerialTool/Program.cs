/*
 * Main first lists serial devices through WMI and writes each name to the console, then starts the
 * WinForms message loop on FormCheckUpdate. The helper builds a query over a WMI class named by an
 * enum member. It keeps each value of one property that contains "COM".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace SerialTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            foreach (string port in SerialProtFindHelper.GetSerialPort())
            {
                Console.WriteLine(port);
            }
            // Visual styles and the text-rendering default must be set before any window is
            // created, so both calls come before Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormCheckUpdate());
        }
    }

    /// <summary>
    /// 搜索串口详细描述
    /// 搜索物理串口关联信息，需要获取Win32_SerialPort的内容；
    /// 搜索串口，则需要读取Win32_PnPEntity的内容
    /// </summary>
    class SerialProtFindHelper
    {
        /// <summary>
        /// Member names are put straight into the WMI query text, so each must match a WMI class
        /// name exactly.
        /// </summary>
        private enum HardwareEnum
        {
            // 硬件
            Win32_SerialPort,
            Win32_PnPEntity
        }

        // 获取指定串口的列表
        private static string[] MulGetHardwareInfo(HardwareEnum hardType, string propKey)
        {
            List<string> Serial = new List<string>();
            // Any failure is swallowed, so the caller gets the names gathered before the error, or
            // an empty array.
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from " + hardType))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        if (mo.Properties[propKey].Value != null)
                        {
                            // This is a plain substring test, so a name such as "USB Serial Port
                            // (COM3)" passes.
                            if( mo.Properties[propKey].Value.ToString().Contains("COM"))
                            {
                                Serial.Add(mo.Properties[propKey].Value.ToString());
                            }
                        }
                    }
                    searcher.Dispose();
                }
            }
            catch
            {
            }
            return Serial.ToArray();
        }

        public static string[] GetSerialPort()
        {
            // Returns whole device display names, not bare port names like "COM3".
            return MulGetHardwareInfo(HardwareEnum.Win32_PnPEntity, "Name");
        }
    }
}
