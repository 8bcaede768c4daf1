// The game server stand-in's console: starts the web service and the game server on 127.0.0.1 and
// sends the messages typed on its input. Arguments: --web PORT --game PORT --account PHONE:PASS (repeatable), --notices FILE
// (the notices its web service lists).
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        int web = 8081, game = 8082;
        var accounts = new System.Collections.Generic.List<string>();
        string notices = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--web": web = int.Parse(args[i + 1]); break;
                case "--game": game = int.Parse(args[i + 1]); break;
                case "--account": accounts.Add(args[i + 1]); break;
                case "--notices": notices = args[i + 1]; break;
            }
        }
        var server = new ServerStandIn(web, game) { NoticeFile = notices };
        foreach (var a in accounts)
        {
            var p = a.Split(':');
            server.AddAccount(p[0], p.Length > 1 ? p[1] : "");
        }
        server.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            if (line.Trim().Length == 0) continue;
            Console.WriteLine(server.SendTyped(line));
        }
        server.Stop();
        return 0;
    }
}
