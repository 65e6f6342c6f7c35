// The host's part: boots the stand-in platform, loads the MESSAGING settings and runs the
// commands read from standard input, one a line (see README).
using System;
using System.IO;

namespace Welririx.Messaging.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Welririx.Messaging.Example <settings file>");
                return 2;
            }
            var host = new MessagingHost();
            host.Boot(args[0], Console.Out);
            string line;
            while ((line = Console.In.ReadLine()) != null)
                host.Execute(line, Console.Out);
            return 0;
        }
    }
}
