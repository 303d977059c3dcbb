using System;
using System.IO;

namespace Example
{
    /// <summary>Starts the game at build index 0 and reads commands, one a line, from a script file
    /// named as the argument or from standard input.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            Host host = new Host(Console.Out);
            host.Start();
            string line;
            while (!host.Quit && (line = input.ReadLine()) != null)
            {
                string echo = line.Trim();
                if (echo.Length > 0 && !echo.StartsWith("#")) Console.WriteLine("> " + echo);
                host.Run(line);
            }
            return 0;
        }
    }
}
