// The start: loads the menu, then runs frames from typed input lines and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Feeds the console to Play one line at a time until input ends or a frame calls
    /// Application.Quit, and prints "quit" only in that second case.
    /// </summary>
    public static void Main()
    {
        // Lets float.TryParse accept "1.5", and makes status lines print dots whatever the
        // machine's locale is.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Player.Load("Initialize");
        for (string Line = Console.ReadLine(); Line != null && !Player.Quitting; Line = Console.ReadLine())
        {
            Play(Line);
        }
        if (Player.Quitting) Console.WriteLine("quit");
    }

    // "[N] token...": N frames (default 1) with these inputs held, then the status.
    static void Play(string line)
    {
        List<string> Tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int Frames;
        // A leading number is the frame count, so "3 W Space" runs three frames holding W and
        // Space, and "W" runs one.
        if (Tokens.Count > 0 && int.TryParse(Tokens[0], out Frames)) Tokens.RemoveAt(0);
        else Frames = 1;
        // Keys, fingers and the wheel are reset for each line, so nothing stays held unless it is
        // typed again; the mouse position and Player.Selected are not reset and carry over.
        Input.Held.Clear();
        Input.Touches.Clear();
        Input.Wheel = 0;
        foreach (string Token in Tokens)
        {
            string[] Pair = Token.Split('=', 2);
            // Key names are tried first and are case-sensitive, so "Mouse0" holds the left button,
            // while "w" falls through to the point test and is rejected.
            if (Enum.IsDefined(typeof(KeyCode), Token)) Input.Held.Add(Enum.Parse<KeyCode>(Token));
            else if (Pair[0] == "touch" && Pair.Length == 2 && Point(Pair[1], out Vector3 Finger)) Input.Touches.Add(new Vector2(Finger.x, Finger.y));
            else if (Pair[0] == "wheel" && Pair.Length == 2 && float.TryParse(Pair[1], out float Wheel)) Input.Wheel = Wheel;
            else if (Pair[0] == "select" && Pair.Length == 2) Player.Selected = Pair[1];
            else if (Pair.Length == 1 && Point(Token, out Vector3 Mouse)) Input.mousePosition = Mouse;
            else
            {
                // An unknown token ends the line before any frame runs, so no status is printed
                // for it.
                Console.WriteLine("unknown token " + Token);
                return;
            }
        }
        // A frame that quits stops the count early, and the status is then skipped.
        for (int i = 0; i < Frames && !Player.Quitting; i++) Player.Frame();
        if (!Player.Quitting) Status();
    }

    static bool Point(string text, out Vector3 point)
    {
        string[] Parts = text.Split(',');
        point = Vector3.zero;
        // Only "x,y" with two numbers passes, and z stays 0; "1" and "1,2,3" both fail, and
        // callers then ignore point.
        return Parts.Length == 2 && float.TryParse(Parts[0], out point.x) && float.TryParse(Parts[1], out point.y);
    }

    static void Status()
    {
        Console.WriteLine("frame " + Player.FrameCount + " scene " + Player.Scene);
        foreach (GameObject Shown in Player.Objects)
        {
            string Line = Shown.name + " " + Shown.transform.position + " " + Shown.transform.eulerAngles;
            // Transform is skipped because its position and angles already lead the line.
            foreach (Component Part in Shown.transform.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                Line += " | " + Part.GetType().Name + Fields(Part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance), Part);
            }
            Console.WriteLine(Line);
        }
        foreach (Type Holder in new[] { typeof(Daemon), typeof(Device), typeof(InitializeController), typeof(AircraftController) })
        {
            // Static fields are read with a null owner.
            Console.WriteLine(Holder.Name + Fields(Holder.GetFields(BindingFlags.Public | BindingFlags.Static), null));
        }
    }

    // Fields of number, bool, string, vector or named-object type; arrays are left out.
    static string Fields(FieldInfo[] fields, object owner)
    {
        string Text = "";
        // Fields declared on Component or Object, such as gameObject and name, are skipped;
        // Vector3 is the only struct that passes, so Vector2 fields are not shown either.
        foreach (FieldInfo Field in fields.Where(f => f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object)).Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(Vector3) || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
        {
            object Value = Field.GetValue(owner);
            // For example, 0.33333f prints 0.333 and 2f prints 2, and a newline inside a string
            // prints as \n so the entry stays on one line. A null texture prints nothing after the
            // equals sign.
            Text += " " + Field.Name + "=" + (Value is UnityEngine.Object Named ? Named.name : Value is string Words ? "\"" + Words.Replace("\n", "\\n") + "\"" : Value is float Number ? Number.ToString("0.###") : Value);
        }
        return Text;
    }
}
