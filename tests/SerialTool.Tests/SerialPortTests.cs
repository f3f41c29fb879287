/*
 * Checks SerialProtFindHelper.GetSerialPort against a device table file named by WMI_DATA. The
 * first test expects only Win32_PnPEntity names containing uppercase "COM", in table order. The
 * second expects an empty array when the table can't be read.
 */
using System;
using System.IO;
using SerialTool;
using Xunit;

public class SerialPortTests
{
    [Fact]
    public void GetSerialPortKeepsPnPEntityNamesHoldingCom()
    {
        string table = Path.GetTempFileName();
        File.WriteAllLines(table, new[]
        {
            "Win32_PnPEntity|Name=USB-SERIAL CH340 (COM3)",
            "Win32_PnPEntity|Name=HID Keyboard Device",
            "Win32_PnPEntity|Name=Bluetooth com link",
            "Win32_PnPEntity|DeviceID=ROOT\\UNKNOWN\\0000",
            "Win32_SerialPort|Name=Communications Port (COM1)",
            "Win32_PnPEntity|Name=Prolific USB-to-Serial Comm Port (COM7)",
        });
        // The variable is process-wide and read on each query, so it must be set before
        // GetSerialPort runs.
        Environment.SetEnvironmentVariable("WMI_DATA", table);
        Assert.Equal(new[] { "USB-SERIAL CH340 (COM3)", "Prolific USB-to-Serial Comm Port (COM7)" },
            SerialProtFindHelper.GetSerialPort());
    }

    [Fact]
    public void GetSerialPortGivesEmptyArrayWhenTableCannotBeRead()
    {
        // File.ReadAllLines throws on a missing file, so this checks that GetSerialPort turns that
        // failure into an empty result.
        Environment.SetEnvironmentVariable("WMI_DATA", Path.Combine(Path.GetTempPath(), "no-such-table.txt"));
        Assert.Empty(SerialProtFindHelper.GetSerialPort());
    }
}
