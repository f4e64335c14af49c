// The start: plays the game's scenes from typed commands, one a line, and prints the screen as text after each.
//   N [Key ...]          hold those keys (KeyCode names, case ignored) for N frames
//   click Method [n ...] call that public method on the behaviour of the current scene that has it
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Load calls this builder, so it has to be set first; Load also sends Start to each new
        // behaviour before the first screen is printed.
        Engine.buildScene = Scenes.Build;
        Engine.Load(0);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one, and a blank line does nothing and prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "click")
        {
            // A failed click has already printed its reason, so the screen is not printed again.
            if (!Click(words))
            {
                return;
            }
        }
        else if (int.TryParse(words[0], out int frames))
        {
            List<KeyCode> keys = new List<KeyCode>();
            foreach (string word in words.Skip(1))
            {
                // An unknown key stops the whole line before a single frame runs, so "30 d bogus"
                // moves nothing.
                if (!Enum.TryParse(word, true, out KeyCode key))
                {
                    Console.WriteLine("unknown key: " + word);
                    return;
                }
                keys.Add(key);
            }
            // Every frame of the line holds the same keys, so a GetKeyDown fires on the first of
            // the N frames only. A line with no keys, such as "1", runs frames with everything
            // released. Zero or a negative count runs no frame but still prints.
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(keys.ToArray());
            }
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
            return;
        }
        Print();
    }

    // As a UI button's click does, within one frame; numbers after the name are its arguments.
    static bool Click(string[] words)
    {
        foreach (MonoBehaviour behaviour in Engine.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()))
        {
            // Behaviours are tried in scene order, and the first whose own type declares a public
            // instance method of that name wins. A "click" with no name looks for an empty name
            // and so reports it as unknown.
            MethodInfo method = behaviour.GetType().GetMethod(words.Length > 1 ? words[1] : "", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method != null)
            {
                Queue<float> numbers = new Queue<float>(words.Skip(2).Select(w => float.TryParse(w, out float n) ? n : float.NaN));
                // Each Vector3 parameter takes three numbers and any other parameter takes one. A
                // word that is not a number becomes NaN, which rejects the call. For example,
                // "click AddImpact -1 0 0 30" gives the Vector3 (-1, 0, 0) and then 30.
                if (numbers.Count != method.GetParameters().Sum(p => p.ParameterType == typeof(Vector3) ? 3 : 1) || numbers.Contains(float.NaN))
                {
                    Console.WriteLine("arguments wanted: " + string.Join(", ", method.GetParameters().Select(p => p.ParameterType.Name)));
                    return false;
                }
                method.Invoke(behaviour, method.GetParameters().Select(p => p.ParameterType == typeof(Vector3)
                    ? new Vector3(numbers.Dequeue(), numbers.Dequeue(), numbers.Dequeue())
                    : (object)numbers.Dequeue()).ToArray());
                // One frame with no keys held follows, so the method's effects, and any scene load
                // it asks for, happen before the screen is printed.
                Engine.Frame();
                return true;
            }
        }
        Console.WriteLine("unknown method: " + string.Join(" ", words.Skip(1)));
        return false;
    }

    static void Print()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject gameObject in Engine.objects)
        {
            // Each object gets one line: its name and position, then, where it has them, its Text,
            // its Animator parameters in name order and its Renderer colour.
            string text = "  " + gameObject.name + " " + gameObject.transform.position;
            text += gameObject.GetComponent<Text>() is Text label ? " text \"" + label.text + "\"" : "";
            text += gameObject.GetComponent<Animator>() is Animator animator ? " " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value)) : "";
            text += gameObject.GetComponent<Renderer>() is Renderer renderer ? " " + renderer.material.color : "";
            Console.WriteLine(text);
        }
    }
}
