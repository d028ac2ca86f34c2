/*
 * Writes a line to standard output, prefixed with the local time to the second.
 */
using System;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Util
{
    public static class Utility
    {
        public static void LogData(string data)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + data);
        }
    }
}
