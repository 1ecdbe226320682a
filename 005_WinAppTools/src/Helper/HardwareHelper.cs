/*
 * Reads machine identifiers and hardware details on Windows through WMI queries and the registry.
 * Each getter catches every exception and returns an empty string, zero or an empty list instead,
 * so a failed query looks the same as missing data. The single-value getters return only the first
 * object a query yields, while GetDiskDrives collects one HdInfo per disk drive.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;

namespace WinAppTools.Helper;

/// <summary>
/// 硬件信息获取类
/// </summary>
[SupportedOSPlatform("Windows")]
public static class HardwareHelper
{
    /// <summary>
    /// SMBIOS 获取机器 ID
    /// </summary>
    /// <returns>机器ID</returns>
    public static string GetSmbiosUuid()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct");
            foreach (ManagementObject obj in searcher.Get())
            {
                // Returns on the first result, so only the first product's UUID is ever reported.
                return obj["UUID"]?.ToString() ?? string.Empty;
            }

            return string.Empty;
        }
        catch (Exception)
        {
            // ignored
            return string.Empty;
        }
    }

    /// <summary>
    /// 获取操作系统安装时生成的唯一标识符
    /// </summary>
    /// <returns>机器ID</returns>
    public static string GetMachineGuid()
    {
        try
        {
            // The 64-bit view is opened explicitly so a 32-bit process reads the real key instead
            // of the redirected one.
            using var reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            using var sub = reg.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
            return sub?.GetValue("MachineGuid") as string ?? string.Empty;
        }
        catch (Exception)
        {
            // ignored
            return string.Empty;
        }
    }

    /// <summary>
    /// 获取CPU信息
    /// </summary>
    /// <returns>CPU 型号名</returns>
    public static string GetCpuModel()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("select * from Win32_Processor");
            foreach (var obj in searcher.Get())
            {
                var mo = obj as ManagementObject;
                // Only the first processor's name is returned, so a machine with several sockets
                // reports one model.
                return mo == null ? string.Empty : mo["Name"].ToString();
            }

            return string.Empty;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 获取 RAM 信息
    /// </summary>
    /// <returns>RAM 大小</returns>
    public static ulong GetTotalPhysicalMemory()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");
            foreach (ManagementObject obj in searcher.Get())
            {
                // WMI reports TotalPhysicalMemory in bytes.
                return Convert.ToUInt64(obj["TotalPhysicalMemory"]);
            }

            return 0;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// Holds one disk's properties as strings; Size keeps the raw WMI text, so ToString has to
    /// parse it.
    /// </summary>
    public class HdInfo
    {
        public string Model { get; set; }

        public string InterfaceType { get; set; }

        public string Size { get; set; }

        public override string ToString()
        {
            // long.Parse throws on non-numeric text; GetDiskDrives stores a missing size as "0" so
            // that case parses. Example: "500107862016" prints as 500,107,862,016 under a culture
            // that groups digits with commas.
            var size = long.Parse(Size);
            return $"[{Model}]_{InterfaceType}_{size:N0}";
        }
    }

    /// <summary>
    /// Get Harddisk models
    /// </summary>
    /// <returns></returns>
    public static List<HdInfo> GetDiskDrives()
    {
        var listDisks = new List<HdInfo>();
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            // OfType skips any result that is not a ManagementObject, and missing properties
            // become empty strings.
            foreach (var obj in searcher.Get().OfType<ManagementObject>())
            {
                listDisks.Add(new HdInfo
                {
                    Model         = obj["Model"]?.ToString() ?? string.Empty,
                    InterfaceType = obj["InterfaceType"]?.ToString() ?? string.Empty,
                    Size          = obj["Size"]?.ToString() ?? "0"
                });
            }
        }
        catch (Exception)
        {
        }

        // Disks read before a failure are still returned, because the catch keeps the partial
        // list.
        return listDisks;
    }
}
