using System;
using System.Collections;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Host
{
    /// <summary>
    /// The host's part: creates garraTec.Startup, calls the named method with the argument, awaits
    /// it and prints the result (a list as JSON).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: mono Host.exe <StartupMethod> [argument]");
                return 2;
            }

            var startup = new garraTec.Startup();
            var method = typeof(garraTec.Startup).GetMethod(args[0]);
            if (method == null)
            {
                Console.Error.WriteLine("no such method: " + args[0]);
                return 2;
            }

            var result = ((Task<object>)method.Invoke(startup, new object[] { args.Length > 1 ? args[1] : "" })).Result;
            Console.WriteLine(result is IList ? JsonConvert.SerializeObject(result) : result ?? "null");
            return 0;
        }
    }
}
