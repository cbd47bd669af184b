// The start: it does the engine's part. Engine scenes are not written, so it builds the three
// scenes in code, then reads typed commands and runs frames through the stand-in in stubs/.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Only static members; Main drives it from the console, while the tests call Register and Command
/// directly, so both share the engine's static state.
/// </summary>
public static class Example
{
    /// <summary>
    /// Register has to run first: LoadScene outside a frame builds the scene at once by looking its
    /// name up in the builders table. Reading stops at the end of input or once Application.hasQuit
    /// is set.
    /// </summary>
    public static void Main()
    {
        Register();
        SceneManager.LoadScene("StartScene");
        string line;
        // hasQuit is tested before ReadLine, so no further line is read after a command has quit.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Command(line);
        }
        if (Application.hasQuit)
        {
            Console.WriteLine("quit");
        }
    }

    /// <summary>
    /// Uses indexer assignment rather than Add, so calling this again, as every test's Start does,
    /// replaces the builders instead of throwing on a duplicate key.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["StartScene"] = () => Menu(false);
        SceneManager.builders["GameOverScene"] = () => Menu(true);
        SceneManager.builders["GameScene"] = Game;
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so runs of spaces don't matter. A blank line gives no words,
        // switches on the empty string and ends in the default branch.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "play":
                // Button gives null when the running scene lacks the object, and the
                // null-conditional call then does nothing beyond the printed message.
                Button<PlayGame>("PlayButton")?.Play();
                break;
            case "menu":
                Button<ToMenu>("MenuButton")?.Menu();
                break;
            case "quit":
                Button<ExitGame>("QuitButton")?.End();
                break;
            case "mouse":
                // Needs two numbers after the word; with fewer, words[2] throws. float.Parse
                // follows the current culture, and z stays 0.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "keys":
                // Each axis is -1, 0 or 1. "keys right up" gives horizontal 1 and vertical 1,
                // "keys left right" gives horizontal 0, and a bare "keys" releases everything.
                Input.horizontal = Held(words, "right") - Held(words, "left");
                Input.vertical = Held(words, "up") - Held(words, "down");
                Input.space = Held(words, "space") > 0;
                Input.leftButton = Held(words, "fire") > 0;
                break;
            case "wait":
                // Each frame is 0.02 seconds of game time, so "wait 50" advances one second; a
                // count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "seed":
                // Replaces the shared generator, so the random values drawn afterwards repeat from
                // run to run.
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        // Printed after every command, unknown ones included. Health and score are static fields,
        // so they outlive scene loads.
        Console.WriteLine($"t={Time.time:0.00} scene={SceneManager.active} cursor={(Cursor.visible ? "shown" : "hidden")} health={GameManager.PlayerHealth} score={ScoreUp.score} best={ScoreUp.bestsc}");
    }

    /// <summary>
    /// Index 0 is the command word itself, so only the later words count, and a repeated key still
    /// counts once.
    /// </summary>
    static int Held(string[] words, string key)
    {
        return Array.IndexOf(words, key) > 0 ? 1 : 0;
    }

    /// <summary>
    /// Searches only the running scene by exact name, so prefabs are never found; a miss is
    /// reported before null is returned.
    /// </summary>
    static T Button<T>(string name) where T : Component
    {
        GameObject button = GameObject.Find(name);
        if (button == null)
        {
            Console.WriteLine("this scene has no " + name);
        }
        return button?.GetComponent<T>();
    }

    static void Show()
    {
        foreach (GameObject o in GameObject.scene)
        {
            Vector3 at = o.transform.position;
            // The printed angle is the object's x axis turned by its world rotation. A rotation of
            // 90 degrees maps (1, 0) to (0, 1), which prints as 90°.
            Vector3 right = o.transform.rotation * new Vector3(1, 0);
            string line = $"  {o.name} ({at.x:0.00}, {at.y:0.00}) {Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg:0}°";
            line += o.GetComponent<Text>() is Text text ? $" text=\"{text.text}\"" : "";
            line += o.GetComponent<Image>() is Image image ? $" fill={image.fillAmount:0.00}" : "";
            line += o.GetComponent<EnemyHealth>() is EnemyHealth enemy ? $" health={enemy.health}" : "";
            line += o.GetComponent<Animator>() is Animator animator ? $" state={animator.state ?? "-"}" : "";
            line += o.GetComponent<PlayerMovement>() is PlayerMovement player ? $" isGod={player.isGod}" : "";
            line += o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite ? $" alpha={sprite.color.a}" : "";
            Console.WriteLine(line);
        }
    }

    // Sets a field as a scene would, [SerializeField] private ones included.
    static void Set(object component, string field, object value)
    {
        // Only non-public instance fields match these flags. A public or misspelled name finds no
        // field, and the SetValue call then throws NullReferenceException. The value must already
        // have the field's type, hence 5f rather than 5.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    static GameObject Camera(string name, float size)
    {
        GameObject camera = new GameObject(name);
        // z -10 keeps the camera off the z = 0 plane the objects sit on. The orthographic size is
        // half the view height in world units, spread over 300 of the screen's 600 pixels.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<UnityEngine.Camera>().orthographicSize = size;
        return camera;
    }

    static GameObject Label<T>(string name) where T : Component, new()
    {
        GameObject label = new GameObject(name);
        label.AddComponent<Text>();
        label.AddComponent<T>();
        return label;
    }

    /// <summary>
    /// gameOver picks the extras. The game-over scene adds CurrentScore and a MenuButton, the start
    /// scene a QuitButton, so "menu" and "quit" each work in only one of them.
    /// </summary>
    static void Menu(bool gameOver)
    {
        // The MainCamera tag is what Camera.main searches for.
        Camera("Main Camera", 5).tag = "MainCamera";
        if (gameOver)
        {
            Label<CurrentScore>("CurrentScore");
        }
        Label<BestScore>("BestScore");
        new GameObject("PlayButton").AddComponent<PlayGame>();
        if (gameOver)
        {
            new GameObject("MenuButton").AddComponent<ToMenu>();
        }
        else
        {
            new GameObject("QuitButton").AddComponent<ExitGame>();
        }
    }

    static void Game()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        // Objects built with prefab true stay out of the running scene and serve only as templates
        // for Instantiate; the player, by contrast, is live from the start.
        GameObject player = new GameObject("ThePlayer") { tag = "Player" };
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<TrailRenderer>();
        player.AddComponent<CircleCollider2D>();
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        body.mass = 40;
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        // speed and rotationSpeed are private, so they are set through reflection with float
        // values.
        Set(movement, "speed", 5f);
        Set(movement, "rotationSpeed", 720f);
        player.AddComponent<PlayerDash>().rg = body;
        // The Bullet prefab is built as an argument before its gun. Only the light gun starts with
        // canFire set, firing every 0.2 seconds and turning toward the mouse; the heavy gun has a
        // 2-second interval.
        Gun(player, "Gun", Bullet("Bullet", false), true, 0.2f).AddComponent<LookAtMouse>();
        Gun(player, "HeavyGun", Bullet("HeavyBullet", true), false, 2);

        GameObject camera = Camera("Main Camera", 10);
        camera.tag = "MainCamera";
        CamMovement follow = camera.AddComponent<CamMovement>();
        follow.player = player.transform;
        follow.offset = new Vector3(0, 0, -10);
        follow.speed = 5;
        camera.AddComponent<PointAndShoot>().crosshairs = new GameObject("Crosshairs");
        // The arena camera is left untagged, so Camera.main keeps finding the camera tagged
        // MainCamera. With size 20 its view is twice as tall.
        Camera("ArenaCamera", 20).AddComponent<CameraShake>().ShakeAmount = 0.3f;

        // Because the enemy is a prefab, the children made under it below stay out of the scene
        // too: the constructor treats a child of an object outside the scene as a prefab. The
        // hierarchy runs Enemy, Canvas, Bar, Fill, which the bar test walks with GetChild(0).
        GameObject enemy = new GameObject("Enemy", null, true) { tag = "Enemy" };
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<CircleCollider2D>();
        AIChase chase = enemy.AddComponent<AIChase>();
        chase.speed = 2;
        Set(chase, "dam", 20f);
        enemy.AddComponent<EnemyHealth>().maxhealth = 100;
        enemy.AddComponent<EnemyScoreUp>();
        GameObject canvas = new GameObject("Canvas", enemy);
        canvas.AddComponent<Canvas>();
        GameObject bar = new GameObject("Bar", canvas);
        bar.AddComponent<PentagonEnemyBar>();
        bar.AddComponent<PentagonHp>();
        new GameObject("Fill", bar).AddComponent<Image>();
        new GameObject("EnemySpawner").AddComponent<EnemySpawner>().enemies = new[] { enemy };

        GameObject heart = new GameObject("Heart", null, true);
        heart.AddComponent<CircleCollider2D>().isTrigger = true;
        heart.AddComponent<Heart>();
        new GameObject("HeartSpawner").AddComponent<HeartSpawner>().heart = new[] { heart };

        GameObject hpBar = new GameObject("HpBar");
        hpBar.AddComponent<Bar>();
        // HpFill has HpBar as its parent, which is in the scene, so the fill is live and follows
        // the bar's transform.
        GameObject fill = new GameObject("HpFill", hpBar);
        fill.AddComponent<Image>();
        fill.AddComponent<hp_bar>();
        Label<ScoreUp>("Score").AddComponent<Sc>();
    }

    static GameObject Gun(GameObject player, string name, GameObject bullet, bool canFire, float timeBetweenFiring)
    {
        // The gun is a child of the player, so it moves with the player, and its world rotation is
        // the player's composed with its own.
        GameObject gun = new GameObject(name, player);
        gun.AddComponent<Animator>();
        GameObject muzzle = new GameObject("Muzzle", gun);
        // This is set while the player and gun sit unturned at the origin, so the muzzle's local
        // offset is (0, 0.8), 0.8 along the gun's up. With the gun turned -90 degrees that offset
        // becomes (0.8, 0), where the tests find the first bullet.
        muzzle.transform.position = new Vector3(0, 0.8f);
        PleaseShoot shoot = gun.AddComponent<PleaseShoot>();
        shoot.bullet = bullet;
        shoot.bulletTransform = muzzle.transform;
        shoot.canFire = canFire;
        shoot.timeBetweenFiring = timeBetweenFiring;
        return gun;
    }

    static GameObject Bullet(string name, bool heavy)
    {
        // A prefab, so it enters the scene only as an Instantiate copy named "Bullet(Clone)" or
        // "HeavyBullet(Clone)".
        GameObject bullet = new GameObject(name, null, true) { tag = "Bullet" };
        bullet.AddComponent<Rigidbody2D>();
        CircleCollider2D circle = bullet.AddComponent<CircleCollider2D>();
        // As a trigger, an overlap sends OnTriggerEnter2D to both sides instead of
        // OnCollisionEnter2D.
        circle.isTrigger = true;
        circle.radius = 0.2f;
        bullet.AddComponent<BulletScript>().force = 20;
        if (heavy)
        {
            bullet.AddComponent<DestroyBulletAndEnemy>();
        }
        return bullet;
    }
}
