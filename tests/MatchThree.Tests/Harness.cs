using System;
using System.IO;
using UnityEngine;

// The jobs share NetworkComponent.Instance, PlayerPrefs and the console, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MatchThree.Tests
{
    static class Harness
    {
        /// <summary>
        /// Runs the client's start-up methods (InitialSettings' resolvers) as Unity does, once for
        /// the process.
        /// </summary>
        public static void Start()
        {
            RuntimeInitializeOnLoadMethodAttribute.RunMethods(typeof(PlayerData).Assembly);
        }

        /// <summary>
        /// What the action writes to the console, Debug's log among it.
        /// </summary>
        public static string Log(Action action)
        {
            var console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }
    }
}
