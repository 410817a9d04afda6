/*
 * Appends each exception, with its local time in round-trip format, to COMAPI.log in the temp
 * folder.
 */
using System;
using System.IO;

namespace Calbevex.BELVIZA.Utilities
{
    public static class Log
    {
        public static void WriteError(Exception ex)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "COMAPI.log"),
                DateTime.Now.ToString("o") + " " + ex + Environment.NewLine);
        }
    }
}
