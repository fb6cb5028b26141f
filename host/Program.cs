// The host's console: it loads the scene, then reads commands from standard input, one a line:
// run SECONDS | click TARGET.METHOD [ARGS] | show TARGET | hover TARGET | leave TARGET | quit
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public static class HostProgram
{
    public static void Main()
    {
        Scene scene = Scene.Load();
        Console.WriteLine("scene loaded; commands: run SECONDS, click TARGET.METHOD [ARGS], show TARGET, hover TARGET, leave TARGET, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#"))
                continue;
            if (line == "quit")
                break;
            try
            {
                Console.WriteLine(Execute(scene, line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    static string Execute(Scene scene, string line)
    {
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (command)
        {
            case "run":
                scene.Run(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                return "ran " + rest + " s";
            case "click":
                List<string> words = Scene.Split(rest, ' ').Where(w => w != "").ToList();
                object result = scene.Click(words[0], words.Skip(1).ToArray());
                return "ok" + (result == null ? "" : ": " + Describe(result));
            case "show":
                return string.Join(Environment.NewLine, scene.Show(rest));
            case "hover":
            case "leave":
                return command + " told " + scene.Hover(rest, command == "hover") + " pointer handler(s)";
            default:
                return "unknown command " + command;
        }
    }

    static string Describe(object value)
    {
        if (value is string || !(value is IEnumerable list))
            return value.ToString();
        return "[" + string.Join(", ", list.Cast<object>()) + "]";
    }
}
