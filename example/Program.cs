// Stand-in for the part of the engine that starts the game: loads the "Intro" scene, runs the
// frames, prints the screen as text and passes each line of standard input on as a click.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        SceneManager.LoadScene("Intro");
        Run(1.5f);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Only active root objects that carry a Button can be clicked, and the first one with
            // the exact trimmed name wins.
            GameObject clicked = Roots().FirstOrDefault(o => o.name == line && o.TryGetComponent(out Button _));
            // A "wait" line with a number is checked first, so it runs frames even when a button
            // has that same name; "wait 2" runs 120 frames.
            if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Run(seconds);
            else if (clicked != null)
                clicked.GetComponent<Button>().onClick.Invoke();
            else
            {
                Console.WriteLine($"Nothing named \"{line}\" can be clicked here.");
                // Skipping the rest means an unknown line neither advances time nor redraws the
                // screen.
                continue;
            }
            Run(1.5f);
            Show();
        }
    }

    static GameObject[] Roots() => SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf).ToArray();

    static void Run(float seconds)
    {
        // The span is rounded to whole 60 Hz frames: 1.5 s gives 90 frames, while 0.005 s rounds
        // to 0 and runs none.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Time.Frame(1 / 60f);
    }

    static void Show()
    {
        Console.WriteLine($"== {SceneManager.GetActiveScene().name} (at {Time.time:0.0} s)");
        foreach (GameObject o in Roots())
        {
            if (o.TryGetComponent(out Image image))
                Console.WriteLine($"{o.name}: {(image.sprite != null ? image.sprite.name : "none")}" + (image.color.a < 1 ? $", alpha {image.color.a:0.##}" : ""));
            if (o.TryGetComponent(out AudioSource audio) && audio.isPlaying)
                Console.WriteLine($"{o.name}: playing {(audio.clip != null ? audio.clip.name : "none")}, loop {audio.loop}, volume {audio.volume}");
        }
        Console.WriteLine("buttons: " + string.Join(", ", Roots().Where(o => o.TryGetComponent(out Button _)).Select(o => o.name)));
    }
}
