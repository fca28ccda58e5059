using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine host's part (builds the scenes, runs the frames, feeds the input) and
/// takes one command a line from standard input until it ends:
///   wait S                   run S seconds
///   tap X Y                  a touch at world point X,Y for one frame
///   press NAME               a button such as Back or SkipWave, for one frame
///   click OBJECT METHOD [ARG] what a UI button does: the method on that object (OBJECT#N picks the
///                            N-th object of that name)
///   background               the app goes to the background and comes back
///   show                     the active scene, each active object, and every Text
/// </summary>
public static class Program
{
    public static void Main()
    {
        start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// a fresh world with every scene registered, at the first scene's first frame
    /// </summary>
    public static void start()
    {
        Host.reset();
        Scenes.register();
        SceneManager.LoadScene(0);
        Host.step();
    }

    public static void command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                Host.run(number(words[1]));
                break;
            case "tap":
                Host.tap(new Vector2(number(words[1]), number(words[2])));
                break;
            case "press":
                Host.press(words[1]);
                break;
            case "click":
                find(words[1]).SendMessage(words[2], words.Length > 3 ? argument(words[3]) : null);
                Host.step();
                break;
            case "background":
                Host.background();
                Host.step();
                break;
            case "show":
                show();
                break;
            case null:
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    /// <summary>
    /// the active object of that name; NAME#N is the N-th of them
    /// </summary>
    public static GameObject find(string name)
    {
        string[] parts = name.Split('#');
        GameObject[] found = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == parts[0]).ToArray();
        if (found.Length == 0)
        {
            throw new ArgumentException("no active object " + parts[0]);
        }
        return found[parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0];
    }

    private static float number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static object argument(string word)
    {
        if (int.TryParse(word, out int whole))
        {
            return whole;
        }
        if (bool.TryParse(word, out bool flag))
        {
            return flag;
        }
        return word;
    }

    private static void show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            Console.WriteLine("  " + t.gameObject.name + " [" + t.gameObject.tag + "] " + t.position);
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine("  text " + text.gameObject.name + ": " + text.text);
        }
    }
}
