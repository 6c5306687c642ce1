using System;
using Xamarin.Forms;

namespace fenvozo.example
{
    /// <summary>
    /// Host of the fenvozo app on the text device: starts App, shows its page and carries out the
    /// commands read from standard input (help lists them) until quit or the end of the input.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The first screen is written before any command is read, so the output always opens with
        /// the page as App builds it.
        /// </summary>
        public static void Main()
        {
            TextDevice device = new TextDevice(() => new App());
            Console.Write(device.Render());
            string command;
            // Stops at the end of input, where ReadLine returns null, or at a line that reads quit
            // once trimmed. The quit line itself is not echoed.
            while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
            {
                Console.WriteLine("> " + command);
                // help is answered here and never reaches the device.
                if (command.Trim() == "help")
                    Console.WriteLine("type NAME TEXT | tap NAME | tap N NAME | check NAME | end NAME | menu | menu TITLE | back | quit");
                else
                    Console.Write(device.Execute(command));
            }
        }
    }
}
