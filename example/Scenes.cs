// The three scenes that Daemon loads by name, built in code with blank placeholder textures and clips.
using System.Linq;
using UnityChan;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These are the names that Player.Load and Application.LoadLevel look up; registering a second
    /// builder under the same name replaces the first.
    /// </summary>
    public static void Register()
    {
        Player.Register("Initialize", Initialize);
        Player.Register("Title", Title);
        Player.Register("Game", Game);
    }

    /// <summary>
    /// Each builder runs inside Player.Load after the object list is cleared. Every GameObject
    /// constructor appends to Player.Objects, so the order of creation here is the order in which
    /// each frame's messages reach the objects.
    /// </summary>
    static void Initialize()
    {
        Core();
        InitializeController Menu = Icon<InitializeController>("Menu", "splash", "menu", "page 3", "page 4");
        // Icon starts every controller on Element[0]; the menu starts on its second texture
        // instead.
        Menu.DisplayImage.texture = Menu.Element[1];
        Menu.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "splash" };
        Icon<SelectController>("Cursor", "cursor", "cursor on row");
        Icon<CrossController>("Cross", "cross", "cross on page 3");
        GameObject Version = new GameObject("Version");
        Version.AddComponent<Text>();
        Version.AddComponent<VersionController>();
    }

    static void Title()
    {
        Core();
        Icon<TitleController>("Prompt", "prompt on", "prompt off").gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "start" };
    }

    static void Game()
    {
        Core();
        GameObject Aircraft = new GameObject("Aircraft");
        Aircraft.transform.localPosition = new Vector3(-100, -3.5f, 115);
        Aircraft.transform.localRotation = Quaternion.Euler(0, 160, 0);
        Aircraft.AddComponent<Rigidbody>();
        Aircraft.AddComponent<AircraftController>();
        // The bones are bare child objects. The stub Transform only sums local values, so each one
        // sits exactly at the aircraft's position and reports its 160 degree yaw.
        Transform Center = Child(Child(Child(Aircraft.transform, "15.!Root"), "0.!joint_Master"), "1.joint_Center");
        Transform Propellers = Child(Center, "3.!joint_hanechuuou");
        foreach (string Name in new[] { "7.joint_perazenhidari", "6.joint_perazenmigi", "4.joint_peragohidari", "5.joint_peragomigi" }) Child(Propellers, Name);
        Transform Mount = Child(Child(Center, "2.!joint_chuuou"), "12.joint_jinbarujouge");

        GameObject Chase = new GameObject("MainCamera");
        Chase.transform.localPosition = new Vector3(-103, -1.5f, 124);
        Chase.AddComponent<Camera>();
        Chase.AddComponent<CameraController>();
        Chase.AddComponent<ViewAdjust>();
        // The gimbal camera hangs under the mount, so it follows the aircraft through the parent
        // chain; the chase camera is an object of its own.
        GameObject Gimbal = Child(Mount, "GimbalCamera").gameObject;
        Gimbal.AddComponent<Camera>();
        Gimbal.AddComponent<GimbalController>();
        Gimbal.AddComponent<ViewAdjust>();

        GameObject Altitude = new GameObject("Altitude");
        Altitude.AddComponent<Text>();
        Altitude.AddComponent<ParameterController>();
        // Each stick gets nine textures, as many as the stick values 0 to 8 that the tests expect.
        Icon<JoyStickLController>("StickWASD", Enumerable.Range(0, 9).Select(i => "stick WASD " + i).ToArray());
        Icon<JoyStickRController>("StickArrows", Enumerable.Range(0, 9).Select(i => "stick arrows " + i).ToArray());
        Icon<ButtonAController>("ButtonA", "A up", "A down");
        Icon<ButtonBController>("ButtonB", "B up", "B down");
        Icon<ButtonCController>("ButtonC", "C up", "C down");

        GameObject Link = new GameObject("NetWork");
        // Network.Dispatch only calls [RPC] methods on objects that also carry a NetworkView, so
        // NetWork would get no lines without this component.
        Link.AddComponent<NetworkView>();
        Link.AddComponent<NetWork>();
        // The ground just below the start, its top at y -3.7.
        GameObject Ground = new GameObject("Gekido");
        Ground.transform.localPosition = new Vector3(-100, -8.7f, 115);
        // With a height of 10 the box reaches down to y -13.7. The aircraft starts at y -3.5, 0.2
        // above the box's top, so OnCollisionEnter comes only once it sinks below -3.7 while
        // within 200 of x -100 and z 115.
        Ground.AddComponent<BoxCollider>().size = new Vector3(400, 10, 400);

        GameObject Character = new GameObject("Character");
        // The character stands on the ground's top but has no Rigidbody, so Collide never tests
        // it.
        Character.transform.localPosition = new Vector3(-96, -3.7f, 110);
        SpringManager Springs = Character.AddComponent<SpringManager>();
        Character.AddComponent<RandomWind>();
        // springBones is filled after AddComponent but before Load sends Awake, so the scripts see
        // all three bones from their first message.
        Springs.springBones = new[] { "HairL", "HairR", "Skirt" }.Select(n => Child(Character.transform, n).gameObject.AddComponent<SpringBone>()).ToArray();
        // A local y of 1.4 under a parent at y -3.7 puts the collider at world y -2.3.
        Child(Character.transform, "HeadCollider").gameObject.AddComponent<SpringCollider>().transform.localPosition = new Vector3(0, 1.4f, 0);
    }

    // Every scene starts with Device and Daemon, so their Update runs first, Device's input before
    // Daemon reads Escape.
    static void Core()
    {
        GameObject Core = new GameObject("Daemon");
        Core.AddComponent<Device>();
        Core.AddComponent<Daemon>();
    }

    static Transform Child(Transform parent, string name)
    {
        // Only the child records its parent, and Find scans all objects for a matching parent. A
        // zero local position leaves the child at its parent's world position.
        Transform Made = new GameObject(name).transform;
        Made.parent = parent;
        return Made;
    }

    // An object showing a RawImage, with the controller that picks its texture from Element.
    static T Icon<T>(string name, params string[] textures) where T : MonoBehaviour, new()
    {
        GameObject Made = new GameObject(name);
        RawImage Image = Made.AddComponent<RawImage>();
        // The controller is dynamic because T is only known to be a MonoBehaviour. DisplayImage
        // and Element are bound at run time, so a controller that lacks either one throws when the
        // scene is built.
        dynamic Controller = Made.AddComponent<T>();
        Controller.DisplayImage = Image;
        // These blank textures carry only a name, and that name is what the status line prints for
        // them.
        Controller.Element = textures.Select(t => new Texture { name = t }).ToArray();
        Image.texture = Controller.Element[0];
        return Controller;
    }
}
