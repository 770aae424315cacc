// The host's part of the engine: builds the level as its scene would hold it, sends the engine's messages and runs the typed lines.
using System;
using System.Linq;
using System.Reflection;
using Observer;
using SDK.Api;
using UnityEngine;

// Each clip is named after a sound value in the enum's order, so a played sound prints as "play"
// and that name.
GameObject music = new GameObject("Sound");
music.AddComponent<AudioSource>();
music.AddComponent<PlaySound>().clips = Enum.GetNames<sound>().Select(n => new AudioClip { name = n }).ToArray();

// The ground is on layer 8 and ends at x = 1, a little ahead of the bike.
GameObject ground = new GameObject("Ground") { layer = 8 };
// The stub's Raycast counts half the size each way from the position, so this box spans x -9 to 1
// and y -1.5 to -0.5.
ground.AddComponent<Collider2D>().size = new Vector2(10, 1);
ground.transform.position = new Vector3(-4, -1, 0);

GameObject bike = new GameObject("Ninja");
bike.AddComponent<Rigidbody2D>();
bike.AddComponent<Collider2D>();
ControllNinja ninja = bike.AddComponent<ControllNinja>();
ninja.anim = bike.AddComponent<Animator>();
// Only bit 8 is set, the ground's layer; the rock and coins stay on layer 0, so a raycast with
// this mask never finds them.
ninja.layer = new LayerMask { value = 1 << 8 };
// Each part is its own GameObject, so it gets the sent messages, and as a child its position
// follows the bike's.
Transform Child(string name)
{
    Transform child = new GameObject(name).transform;
    child.SetParent(bike.transform);
    return child;
}
Child("Rider");
ninja.BanhTruoc = Child("FrontWheel");
ninja.BanhSau = Child("BackWheel");
ninja.checkGround = Child("GroundCheck");
// Set after parenting while the bike is at the origin, so it stays 1.1 below the bike, inside the
// ground's box while the bike's x is between -9 and 1.
ninja.checkGround.position = new Vector3(0, -1.1f, 0);

GameObject camera = new GameObject("Camera");
camera.transform.position = new Vector3(0, 0, -10);
CameraMove follow = camera.AddComponent<CameraMove>();
follow.ninja = bike.transform;
follow.MaxX = 10;

GameObject[] coins = new GameObject[2];
for (int i = 0; i < coins.Length; i++)
{
    coins[i] = new GameObject("Coin") { tag = "Coin" };
    coins[i].AddComponent<Collider2D>();
    coins[i].AddComponent<Coin>();
}
GameObject rock = new GameObject("Rock");
rock.AddComponent<Collider2D>();

// A plain object, not a component, so no sent message reaches it; its handlers print the "Ad"
// lines the tests read.
InterstitialAdControl ads = new InterstitialAdControl();
ads.AdLoaded += (sender, e) => Console.WriteLine("AdLoaded " + e.param);
ads.AdError += (sender, e) => Console.WriteLine("AdError " + e.param);
ads.AdDismissed += (sender, e) => Console.WriteLine("AdDismissed " + e.param);

void Send(string message)
{
    foreach (GameObject o in GameObject.all)
        o.SendMessage(message);
}
Send("Awake");
Send("Start");
ninja.RegisterListener(EventID.OnAddCoin, (sender, param) => Console.WriteLine("OnAddCoin"));
ninja.RegisterListener(EventID.OnGameOver, (sender, param) => Console.WriteLine("OnGameOver"));

string line;
while ((line = Console.ReadLine()) != null)
{
    // A blank line leaves no words and All is true for none, so it runs a frame with no key held,
    // letting earlier keys count as released.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string word = words.FirstOrDefault();
    // GetMethod throws on a null name, so a blank line skips it; DeclaredOnly keeps inherited
    // methods such as ToString out.
    MethodInfo call = word == null ? null : typeof(InterstitialAdControl).GetMethod(word, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    if (words.All(Enum.GetNames<KeyCode>().Contains))
    {
        // Hold keeps the last set for GetKeyUp; the frame then runs Update, FixedUpdate and a
        // physics step moving each body by velocity times 1/60.
        Input.Hold(words.Select(Enum.Parse<KeyCode>));
        Send("Update");
        Send("FixedUpdate");
        Physics2D.Simulate(Time.deltaTime);
    }
    else if (Enum.GetNames<EventID>().Contains(word))
        ninja.PostEvent(Enum.Parse<EventID>(word));
    else if (word == "Coin" || word == "Rock")
    {
        // Both sides of the touch get it; a hidden object can't be touched.
        GameObject other = word == "Rock" ? rock : coins.FirstOrDefault(c => c.activeSelf);
        // other is null once both coins are hidden, so a third Coin line does nothing.
        if (other != null && other.activeSelf)
        {
            other.SendMessage("OnTriggerEnter2D", bike.GetComponent<Collider2D>());
            bike.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }
    }
    else if (call != null && !call.IsSpecialName)
        call.Invoke(ads, call.GetParameters().Length == 0 ? null : new object[] { string.Join(" ", words.Skip(1)) });
    else
        Console.WriteLine("unknown: " + word);
    // A status line follows every input line, unknown ones too; shown counts the bike's active
    // children, of four.
    Transform t = bike.transform;
    Console.WriteLine($"x={t.position.x:0.##} angle={t.eulerAngles.z} wheel={ninja.BanhTruoc.eulerAngles.z} status={ninja.anim.GetInteger("status")} state={ninja.anim.state}"
        + $" shown={Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf)} camera={camera.transform.position.x:0.##} coins={coins.Count(c => c.activeSelf)}");
}
