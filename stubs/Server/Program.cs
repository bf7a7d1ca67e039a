// Runs the stand-in server: `Velteno.Server [--urls URL | PORT] [--seed FILE]` (default: VELTENO_SERVER, else http://127.0.0.1:5080).
namespace Velteno.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var url = Environment.GetEnvironmentVariable("VELTENO_SERVER") is { Length: > 0 } env ? env : StubServer.DefaultUrl;
            string seed = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--urls" && i + 1 < args.Length) url = args[++i];
                else if (args[i] == "--seed" && i + 1 < args.Length) seed = args[++i];
                else if (int.TryParse(args[i], out var port)) url = "http://127.0.0.1:" + port;
            }
            var app = StubServer.Build(url, seed);
            app.Start();
            Console.WriteLine("Velteno server listening on " + StubServer.Address(app));
            app.WaitForShutdown();
        }
    }
}
