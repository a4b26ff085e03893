// Starts the game: builds the boot scene, then reads commands from standard input (see README.md).
using System;
using UnityEngine;

namespace Play
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host host = new Host(Console.WriteLine);
            host.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!host.Execute(line))
                {
                    return;
                }
            }
            Application.Quit();
        }
    }
}
