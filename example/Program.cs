// Does Unity's part: runs the client's start-up methods, creates NetworkComponent and GMTools, and
// presses the GMTools buttons named on the command line, in order.
//   dotnet run --project example -- [--host H] [--port N] Login GetGamer Recharge:1 ...
using System;
using System.Collections.Generic;
using MatchThree;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            RuntimeInitializeOnLoadMethodAttribute.RunMethods(typeof(GMTools).Assembly);
            var network = new NetworkComponent();
            var tools = new GMTools();
            var buttons = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--host")
                {
                    network.Host = args[++i];
                }
                else if (args[i] == "--port")
                {
                    network.Port = int.Parse(args[++i]);
                }
                else
                {
                    buttons.Add(args[i]);
                }
            }
            network.SendMessage("Awake");
            tools.SendMessage("Awake");
            foreach (var button in buttons)
            {
                Console.WriteLine($"> {button}");
                MainThread.Press(tools, button);
            }
            MainThread.Run(() => network.SendMessage("OnDestroy"));
        }
    }
}
