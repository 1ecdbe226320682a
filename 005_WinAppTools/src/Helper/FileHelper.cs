/*
 * Computes a file's MD5 digest by streaming its contents and returns it as 32 lowercase hex
 * characters, throwing FileNotFoundException when the path does not exist.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace WinAppTools.Helper;

public static class FileHelper
{
    public static string CalculateMd5(string filePath)
    {
        if (!File.Exists(filePath))
        {
            throw new FileNotFoundException("file not found", filePath);
        }

        using var md5    = MD5.Create();
        using var stream = File.OpenRead(filePath);
        var       hash   = md5.ComputeHash(stream);
        return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
    }
}
