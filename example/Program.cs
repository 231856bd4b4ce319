// Start: plays the engine's part from the command line. Reads one command a line until the input ends
// or the game asks to quit: left/right/up/down (a swipe), "wait S" (S seconds of frames), or a button's
// name. Prints the game's Debug.Log lines and one status line after each command.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Setup();
SceneManager.LoadScene("Start");
Engine.Step(Scenes.Frame);
Console.WriteLine(Scenes.Status());
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    switch (words[0])
    {
        case "left": Scenes.Swipe(-200, 0); break;
        case "right": Scenes.Swipe(200, 0); break;
        case "up": Scenes.Swipe(0, 200); break;
        case "down": Scenes.Swipe(0, -200); break;
        case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
            Scenes.Wait(seconds);
            break;
        default:
            if (!Scenes.Press(words[0])) Console.WriteLine("No button or command named " + words[0]);
            break;
    }
    Console.WriteLine(Scenes.Status());
}
