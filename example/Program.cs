// The start: does the engine's part for one level on the stand-ins in stubs/, as the level menu,
// the scene and its buttons would, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Needs at least two integer arguments, the level and its mood; a third argument is read
        // only as the crash switch, and anything else prints the usage line and exits with 1.
        if (args.Length < 2 || !int.TryParse(args[0], out int level) || !int.TryParse(args[1], out int mood))
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL MOOD [crash]");
            return 1;
        }
        // These saved values are written before the Scene is built and started, in the same order
        // that Levels.Start uses.
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("LevelMood", mood);

        Scene scene = new Scene();
        LevelHandler handler = scene.Handler;
        // Sends Start to the MonoBehaviours of every scene object, in the order the Scene added
        // them.
        scene.Start();
        Console.WriteLine("Active trains: " + Names(scene.Trains.Where(train => train.activeSelf).Select(train => train.name)));
        Console.WriteLine("Camera button shown: " + Names(handler.CameraButtons.Where(button => button.activeSelf).Select(button => button.name)));
        Console.WriteLine("Stop point: " + Place(scene.StopPoint));
        Console.WriteLine("Barrier: " + Place(handler.StopBarrier1));
        Console.WriteLine("Galaxy material: " + handler.GalaxyMateria.GetTexture("_MainTex").name);

        // Each of these is printed when it is shown or hidden.
        Dictionary<GameObject, string> watched = new Dictionary<GameObject, string>
        {
            { handler.SpeedLimitText, "speed-limit text" },
            { scene.Barrier.Explosion, "explosion" },
            { handler.LevelCmpltPanel, "level-complete panel" },
        };
        // Records each object's starting visibility, so the frame callback prints only changes.
        Dictionary<GameObject, bool> shown = watched.Keys.ToDictionary(watch => watch, watch => watch.activeSelf);
        // The crash runs only when the third argument is exactly "crash"; Play then runs 500
        // frames of 0.02 s each.
        scene.Play(args.Length > 2 && args[2] == "crash", frame =>
        {
            // The frame number becomes seconds: frame 200 gives "4.00 s: ".
            string now = (frame * Scene.FrameLength).ToString("F2") + " s: ";
            if (frame == Scene.ArrivalFrame)
            {
                Console.WriteLine(now + scene.ActiveTrain.name + " reaches the stop point");
            }
            // Samples the floating object at 0.60 s, 1.20 s and the last frame, 10.00 s.
            if (frame == 30 || frame == 60 || frame == Scene.LastFrame)
            {
                Console.WriteLine(now + "floating object at " + scene.Floating.transform.position);
            }
            foreach (GameObject watch in watched.Keys.Where(watch => watch.activeSelf != shown[watch]))
            {
                shown[watch] = watch.activeSelf;
                Console.WriteLine(now + watched[watch] + (watch.activeSelf ? " shown" : " hidden"));
            }
        });

        // Checks the keys Level_unlock1 to Level_unlock26; a missing key reads "", so only keys
        // saved as "T" are listed.
        Console.WriteLine("Unlocked: " + Names(Enumerable.Range(1, 26).Select(next => "Level_unlock" + next).Where(key => PlayerPrefs.GetString(key) == "T")));
        Console.WriteLine("Time scale: " + Time.timeScale);

        // Each handler is clicked twice, so both the first and the second click are shown; the
        // state carries on from one handler to the next.
        foreach (Action click in new Action[] { handler.NightSkyboxClick, handler.OnClickSnow, handler.OnClickRain })
        {
            for (int count = 1; count <= 2; count++)
            {
                click();
                // A null skybox, as LoadScene leaves it, is printed as "day".
                Console.WriteLine(click.Method.Name + " " + count + ": skybox " + (RenderSettings.skybox == null ? "day" : RenderSettings.skybox.name)
                    + ", ambient " + RenderSettings.ambientIntensity + ", headlights " + string.Join(" ", handler.HeadLights.Select(OnOff))
                    + ", snow " + OnOff(handler.Snow) + ", rain " + OnOff(handler.Rain));
            }
        }
        return 0;
    }

    private static string Names(IEnumerable<string> names)
    {
        // An empty sequence prints "none" instead of an empty string.
        return names.Any() ? string.Join(", ", names) : "none";
    }

    private static string Place(GameObject placed)
    {
        return placed.transform.position + ", turned " + placed.transform.rotation.eulerAngles.y;
    }

    private static string OnOff(GameObject shown)
    {
        return shown.activeSelf ? "on" : "off";
    }
}
