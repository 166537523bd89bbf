// Stand-in for the host's console program: runs a script's commands on one drawing and saves it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AcCoreConsole
{
    static class Program
    {
        /// <summary>
        /// Arguments: /i drawing /s script [/p profile] [/product code] [/l language] [/al bundle folder].
        /// Writes its output as UTF-16LE. Exit codes: 0 saved, 1 bad arguments, 2 missing file, 3 not a drawing.
        /// </summary>
        static int Main(string[] args)
        {
            var output = new StreamWriter(Console.OpenStandardOutput(), new UnicodeEncoding(false, false)) { AutoFlush = true };
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (!args[i].StartsWith("/"))
                {
                    output.WriteLine("Unexpected argument: " + args[i]);
                    return 1;
                }
                options[args[i].Substring(1)] = args[i + 1];
            }
            if (!options.TryGetValue("i", out string drawing) || !options.TryGetValue("s", out string script))
            {
                output.WriteLine("Usage: /i <drawing> /s <script> [/p <profile>] [/product <code>] [/l <language>] [/al <folder>]");
                return 1;
            }
            output.WriteLine($"Console stand-in: product {Value(options, "product")}, language {Value(options, "l")}, profile {Value(options, "p")}");
            if (options.TryGetValue("al", out string bundles))
                output.WriteLine($"Loading bundles from {bundles}: {(Directory.Exists(bundles) ? Directory.GetFiles(bundles).Length + " files" : "missing")}");
            foreach (var file in new[] { drawing, script }.Where(file => !File.Exists(file)))
            {
                output.WriteLine("File not found: " + file);
                return 2;
            }

            byte[] content = File.ReadAllBytes(drawing);
            // A drawing file starts with its format version, "AC" and four digits.
            if (content.Length < 6 || Encoding.ASCII.GetString(content, 0, 2) != "AC" || !Encoding.ASCII.GetString(content, 2, 4).All(char.IsDigit))
            {
                output.WriteLine($"Opening {drawing}: not a drawing file.");
                return 3;
            }
            output.WriteLine($"Opened {drawing} ({Encoding.ASCII.GetString(content, 0, 6)}).");
            foreach (var command in File.ReadAllLines(script).Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith(";")))
                output.WriteLine("Command: " + command);

            // Saving keeps the previous file as <name>.bak and writes the drawing anew.
            File.Copy(drawing, Path.ChangeExtension(drawing, "bak"), true);
            File.WriteAllBytes(drawing, content);
            output.WriteLine($"Saved {drawing}.");
            return 0;
        }

        static string Value(Dictionary<string, string> options, string name)
        {
            return options.TryGetValue(name, out string value) ? value : "(none)";
        }
    }
}
