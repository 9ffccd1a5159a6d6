// The start: loads the menu scene, then runs the frames, prints the screen and reads one command a line.
using System;
using UnityEngine;

public static class Program
{
    const string Help = "Commands: click NAME | type NAME TEXT | slide NAME VALUE | key A | look NAME | help";

    public static void Main()
    {
        Host.Start();
        Console.WriteLine(Help);
        while (!Engine.QuitRequested)
        {
            Console.Write(Host.Show() + "> ");
            string line = Console.ReadLine();
            // ReadLine gives null at end of input, which ends the loop instead of failing on Trim.
            if (line == null) break;
            // Split(' ', 2) keeps everything after the first space as rest, so typed text may hold
            // spaces: "type Name hello there" sets Name to "hello there".
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            try
            {
                switch (words[0])
                {
                    case "click":
                        if (!Host.Click(rest)) Console.WriteLine("no button to click named " + rest);
                        break;
                    case "type":
                        string[] field = rest.Split(' ', 2);
                        Host.Type(field[0], field.Length > 1 ? field[1] : "");
                        break;
                    case "slide":
                        // The value follows the last space, so a name may hold spaces: "slide Big
                        // one 3" gives "Big one" and 3. With no space, Substring throws and the
                        // catch below reports it.
                        int space = rest.LastIndexOf(' ');
                        Host.Slide(rest.Substring(0, space), float.Parse(rest.Substring(space + 1)));
                        break;
                    case "key":
                        Host.Key(Enum.Parse<KeyCode>(rest));
                        break;
                    case "look":
                        Console.Write(Host.Look(rest));
                        break;
                    default:
                        Console.WriteLine(Help);
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure, such as an unknown key name or a number that does not parse, is
                // printed, and the loop reads the next line.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
