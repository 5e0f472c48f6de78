// Stand-in for the Helpshift support SDK (Helpshift.HelpshiftLog): not the real SDK. The lines go to the console,
// not to UnityEngine.Debug: the client feeds Debug's own log messages into these methods.
using System;

namespace Helpshift
{
    public static class HelpshiftLog
    {
        public static void v(string tag, string message)
        {
            Write("V", tag, message);
        }

        public static void d(string tag, string message)
        {
            Write("D", tag, message);
        }

        public static void i(string tag, string message)
        {
            Write("I", tag, message);
        }

        public static void w(string tag, string message)
        {
            Write("W", tag, message);
        }

        public static void e(string tag, string message)
        {
            Write("E", tag, message);
        }

        private static void Write(string level, string tag, string message)
        {
            Console.WriteLine("[Helpshift stand-in] {0}/{1}: {2}", level, tag, message);
        }
    }
}
