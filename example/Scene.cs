using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's scene as Unity would load it, its objects wired into the scripts' public fields,
/// and the engine's part in playing it: Start, frames, and the train's physics messages. Art is
/// named placeholders.
/// </summary>
public class Scene
{
    public const float FrameLength = 0.02f;
    /// <summary>
    /// The active train drives this many frames (4 s), then reaches the stop point and stays there.
    /// </summary>
    public const int ArrivalFrame = 200;
    public const int LastFrame = 500;

    public readonly List<GameObject> Objects = new List<GameObject>();
    public readonly GameObject StopPoint;
    public readonly LevelHandler Handler;
    public readonly ExplosionParticleAffect Barrier;
    public readonly GameObject Floating;

    public Scene()
    {
        Engine.LoadScene();
        StopPoint = Add("StopPoint", true);
        StopPoint.AddComponent<BoxCollider>();
        Handler = StopPoint.AddComponent<LevelHandler>();
        Handler.LevelCmpltPanel = Add("LevelCmpltPanel", false);
        Handler.Train1 = Train("Train1");
        Handler.Train2 = Train("Train2");
        Handler.Train3 = Train("Train3");
        Handler.Train4 = Train("Train4");
        Handler.Tex1 = Textures("Tex1");
        Handler.Tex2 = Textures("Tex2");
        Handler.Tex3 = Textures("Tex3");
        Handler.Tex4 = Textures("Tex4");
        Handler.Tex5 = Textures("Tex5");
        Handler.GalaxyMateria = new Material { name = "GalaxyMateria" };
        Handler.GalaxyMateria.SetTexture("_MainTex", new Texture { name = "GalaxyTexture" });
        Handler.Texture1 = new Texture { name = "Texture1" };
        Handler.Texture2 = new Texture { name = "Texture2" };
        Handler.Texture3 = new Texture { name = "Texture3" };
        Handler.Texture4 = new Texture { name = "Texture4" };
        Handler.Texture5 = new Texture { name = "Texture5" };
        Handler.NightSkybox = new Material { name = "NightSkybox" };
        Handler.Snow = Add("Snow", false);
        Handler.Rain = Add("Rain", false);
        Handler.CameraButtons = new[] { Add("CameraButton0", false), Add("CameraButton1", false), Add("CameraButton2", false), Add("CameraButton3", false) };
        Handler.SpeedLimitText = Add("SpeedLimitText", true);
        Handler.HeadLights = new[] { Add("HeadLight1", false), Add("HeadLight2", false) };
        Handler.StopBarrier1 = Add("StopBarrier1", true);
        Barrier = Handler.StopBarrier1.AddComponent<ExplosionParticleAffect>();
        Barrier.Explosion = Add("Explosion", false);
        Floating = Add("FloatingObject", true);
        Floating.transform.position = new Vector3(0, 5, 0);
        Floating.AddComponent<FloatingInSpace>().YSpeed = 1;
    }

    private GameObject Add(string name, bool active)
    {
        GameObject added = new GameObject(name);
        added.SetActive(active);
        Objects.Add(added);
        return added;
    }

    private GameObject Train(string name)
    {
        GameObject train = Add(name, true);
        train.tag = "PlayerTrain";
        train.AddComponent<BoxCollider>();
        return train;
    }

    private static Texture2D[] Textures(string name)
    {
        return new[] { new Texture2D { name = name + "a" }, new Texture2D { name = name + "b" } };
    }

    public GameObject[] Trains
    {
        get { return new[] { Handler.Train1, Handler.Train2, Handler.Train3, Handler.Train4 }; }
    }

    /// <summary>
    /// The first train that the level left active.
    /// </summary>
    public GameObject ActiveTrain
    {
        get
        {
            foreach (GameObject train in Trains)
            {
                if (train.activeSelf)
                {
                    return train;
                }
            }
            return null;
        }
    }

    public void Start()
    {
        foreach (GameObject sceneObject in Objects)
        {
            sceneObject.SendMessage("Start");
        }
    }

    /// <summary>
    /// The barrier's collision message, as the physics engine sends it when something hits it.
    /// </summary>
    public void Crash(GameObject other)
    {
        Handler.StopBarrier1.SendMessage("OnCollisionEnter", new Collision(other));
    }

    /// <summary>
    /// One physics step of something inside the stop point's trigger: none once the trigger is off
    /// or time is frozen.
    /// </summary>
    public void Stay(GameObject other)
    {
        if (StopPoint.GetComponent<BoxCollider>().enabled && Time.timeScale > 0)
        {
            StopPoint.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
        }
    }

    /// <summary>
    /// Runs the level's frames after Start: the active train arrives at the stop point, hitting the
    /// barrier first when crash is set, and stays. watch gets each frame's number once it has run.
    /// </summary>
    public void Play(bool crash, System.Action<int> watch)
    {
        GameObject train = ActiveTrain;
        for (int frame = 1; frame <= LastFrame; frame++)
        {
            Engine.RunFrame(FrameLength);
            if (frame == ArrivalFrame && crash)
            {
                Crash(train);
            }
            if (frame >= ArrivalFrame)
            {
                Stay(train);
            }
            watch(frame);
        }
    }
}
