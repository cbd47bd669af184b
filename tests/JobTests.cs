// A test a job, through the example's scenes; one class, so one test at a time (static state).
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Start re-registers the builders and reloads StartScene. Static fields such as ScoreUp.score,
/// ScoreUp.bestsc, GameManager.PlayerHealth, Time.frameCount and Cursor.visible still carry over
/// from earlier tests.
/// </summary>
public class JobTests
{
    // A fresh StartScene, nothing held, seeded spawns.
    static void Start(params string[] commands)
    {
        Example.Register();
        SceneManager.LoadScene("StartScene");
        // The bare "keys" releases every key. Screen point 400 300 is the centre, so it maps to
        // the camera's own x and y. Seed 3 makes later random draws repeat.
        Do(new[] { "keys", "mouse 400 300", "seed 3" }.Concat(commands).ToArray());
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Example.Command(command);
        }
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static Vector3 At(string name) => Find(name).transform.position;
    static int Count(string name) => GameObject.scene.Count(o => o.name == name);
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Allows 0.05 either way, enough for float sums built from many 0.02 steps.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.05f, expected + 0.05f);

    // Where the object's up points, counterclockwise from the screen's up.
    static float Angle(string name)
    {
        // Turning (0, 1) by the rotation gives the up vector. A turn of -90 degrees gives (1, 0),
        // and Atan2(-1, 0) in degrees is -90.
        Vector3 up = Find(name).transform.rotation * new Vector3(0, 1);
        return Mathf.Atan2(-up.x, up.y) * Mathf.Rad2Deg;
    }

    [Fact]
    public void MenuShowsTheBestScorePlaysAndQuits()
    {
        ScoreUp.bestsc = 70;
        // One frame lets the scene's behaviours run before the label is read.
        Start("wait 1");
        Assert.Equal("Best Score : 70", Text("BestScore"));
        Do("play");
        Assert.Equal(("GameScene", false), (SceneManager.active, Cursor.visible));
        // Start reloads StartScene, the scene that has a QuitButton.
        Start("quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void AxesMoveAndTurnThePlayer()
    {
        Start("play", "keys right", "wait 3");
        // -43.2 is three frames of 720 × 0.02 = 14.4 degrees on the way to the -90 that faces
        // right.
        Near(-43.2f, Angle("ThePlayer"));
        Do("wait 47");
        // Fifty frames are one second, which at speed 5 brings x to 5.
        Near(5, At("ThePlayer").x);
        Near(-90, Angle("ThePlayer"));
        Do("keys right up", "wait 50");
        // One more second with both keys held leaves the player 5 from (5, 0), so moving
        // diagonally is no faster than moving straight.
        Near(5, Vector2.Distance(At("ThePlayer"), new Vector2(5, 0)));
    }

    [Fact]
    public void SpaceDashesTowardTheMouseOnceInEightySteps()
    {
        // Screen x 800 lies right of the centre, so the dash heads along +x.
        Start("play", "mouse 800 300", "keys space", "wait 1");
        Near(5.44f, At("ThePlayer").x);
        Do("wait 80");
        Near(5.44f, At("ThePlayer").x);
        Do("wait 1");
        // The frame after those eighty dashes again, doubling the distance.
        Near(10.87f, At("ThePlayer").x);
    }

    [Fact]
    public void GunsAimAndFireFromTheMuzzleEachInterval()
    {
        Start("play", "mouse 800 300", "keys fire", "wait 1");
        GameObject bullet = Find("Bullet(Clone)");
        Near(0.8f, bullet.transform.position.x);
        Near(-90, Angle("HeavyGun"));
        Assert.Equal("sf", Find("Gun").GetComponent<Animator>().state);
        Do("wait 10");
        // 4 units in 10 frames, or 0.2 seconds, is a speed of 20.
        Near(4.8f, bullet.transform.position.x);
        Do("wait 39");
        // Fifty frames are one second, which gives five light shots 0.2 seconds apart; the heavy
        // gun has not fired yet.
        Assert.Equal((5, 0), (Count("Bullet(Clone)"), Count("HeavyBullet(Clone)")));
        Do("wait 60");
        Assert.Equal(1, Count("HeavyBullet(Clone)"));
    }

    [Fact]
    public void BulletsHurtAndScoreUntilTheFourthHitKillsAndHeavyOnesKillAtOnce()
    {
        Start("play", "mouse 800 300", "wait 1");
        GameObject enemy = Find("Enemy(Clone)");
        enemy.transform.position = new Vector3(4, 0);
        Do("keys fire", "wait 1", "keys", "wait 10");
        // One hit takes 25 of 100 health and scores 20, and the bullet is gone; four hits give the
        // 80 checked below.
        Assert.Equal((75f, 20, 0), (enemy.GetComponent<EnemyHealth>().health, ScoreUp.score, Count("Bullet(Clone)")));
        Do("keys fire", "wait 40");
        Assert.DoesNotContain(enemy, GameObject.scene);
        Assert.Equal(80, ScoreUp.score);
        Do("wait 55");
        enemy = Find("Enemy(Clone)");
        // Placed 1 unit ahead of the heavy bullet, on its path along +x.
        enemy.transform.position = At("HeavyBullet(Clone)") + new Vector3(1, 0);
        Do("wait 3");
        Assert.DoesNotContain(enemy, GameObject.scene);
    }

    [Fact]
    public void AnEnemyGoesOnlyBelowOneHealth()
    {
        Start("play", "wait 2");
        EnemyHealth enemy = Find("Enemy(Clone)").GetComponent<EnemyHealth>();
        // Health of exactly 1 survives while 0.5 does not, so removal needs health below 1.
        enemy.health = 1;
        Do("wait 1");
        Assert.Contains(enemy.gameObject, GameObject.scene);
        enemy.health = 0.5f;
        Do("wait 1");
        Assert.DoesNotContain(enemy.gameObject, GameObject.scene);
    }

    [Fact]
    public void EnemiesSpawnAtOnceAndEachIntervalAndChase()
    {
        Start("play", "wait 2");
        Vector3 at = At("Enemy(Clone)");
        Do("wait 10");
        // Chase speed 2 for 0.2 seconds brings the enemy 0.4 closer to the player at the origin.
        Near(((Vector2)at).magnitude - 0.4f, ((Vector2)At("Enemy(Clone)")).magnitude);
        Do("wait 63");
        // 75 frames after the scene starts there is still one enemy; the 76th brings the next.
        Assert.Equal(1, Count("Enemy(Clone)"));
        Do("wait 1");
        Assert.Equal(2, Count("Enemy(Clone)"));
    }

    [Fact]
    public void ATouchHurtsBlinksShakesAndGuardsForAWhile()
    {
        Start("play", "wait 2");
        Transform enemy = Find("Enemy(Clone)").transform;
        // At 0.9 apart the two 0.5 radii overlap, since 0.9 is less than 1.
        enemy.position = new Vector3(0.9f, 0);
        Do("wait 1");
        PlayerMovement player = Find("ThePlayer").GetComponent<PlayerMovement>();
        // The enemy's dam of 20 comes off 100, and the player shows alpha 0.4 while guarded.
        Assert.Equal((80f, true, 0.4f), (GameManager.PlayerHealth, player.isGod, player.GetComponent<SpriteRenderer>().color.a));
        Assert.NotEqual(new Vector3(0, 0, -10), At("ArenaCamera"));
        // Moving away clears the contact, so moving back counts as a new touch.
        enemy.position = new Vector3(19, 0);
        Do("wait 1");
        enemy.position = new Vector3(0.9f, 0);
        Do("wait 25");
        // A touch during the guard takes nothing, and the arena camera has settled back.
        Assert.Equal(80, GameManager.PlayerHealth);
        Assert.Equal(new Vector3(0, 0, -10), At("ArenaCamera"));
        Do("wait 90");
        Assert.True(player.isGod);
        enemy.position = new Vector3(19, 0);
        Do("wait 10");
        // isGod stays true while the enemy remains in contact and is false once it has been gone
        // for 10 frames.
        Assert.False(player.isGod);
        enemy.position = new Vector3(0.9f, 0);
        Do("wait 1");
        // The next touch takes another 20.
        Assert.Equal(60, GameManager.PlayerHealth);
    }

    [Fact]
    public void AHeartHealsThirtyHeldAtAHundredAndGoes()
    {
        Start("play", "wait 1");
        GameManager.PlayerHealth = 50;
        GameObject heart = Find("Heart(Clone)");
        heart.transform.position = new Vector3(0, 0);
        Do("wait 1");
        // 50 plus 30 is 80, and the heart is removed.
        Assert.Equal(80, GameManager.PlayerHealth);
        Assert.DoesNotContain(heart, GameObject.scene);
        Do("wait 75");
        GameManager.PlayerHealth = 90;
        Find("Heart(Clone)").transform.position = new Vector3(0, 0);
        Do("wait 2");
        // 90 plus 30 stops at 100.
        Assert.Equal(100, GameManager.PlayerHealth);
    }

    [Fact]
    public void BarsStayBelowAndFillWithHealth()
    {
        Start("play", "keys right", "wait 10");
        GameManager.PlayerHealth = 60;
        GameObject enemy = Find("Enemy(Clone)");
        enemy.GetComponent<EnemyHealth>().health = 50;
        Do("wait 1");
        Near(At("ThePlayer").x, At("HpBar").x);
        Near(At("ThePlayer").y - 1.5f, At("HpBar").y);
        // The fill is health over 100, so 60 gives 0.6.
        Near(0.6f, Find("HpFill").GetComponent<Image>().fillAmount);
        // Enemy, then Canvas, then Bar, as the example builds them.
        Transform bar = enemy.transform.GetChild(0).GetChild(0);
        Near(enemy.transform.position.x, bar.position.x);
        Near(enemy.transform.position.y - 1.5f, bar.position.y);
        Near(0.5f, bar.GetChild(0).GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void TheMainCameraEasesAfterThePlayerAndTheArenaCameraRests()
    {
        Start("play", "keys right", "wait 20");
        // After 20 frames the camera trails the player but has moved at least 0.5.
        Assert.InRange(At("Main Camera").x, 0.5f, At("ThePlayer").x - 0.5f);
        Do("keys", "wait 200");
        Near(At("ThePlayer").x, At("Main Camera").x);
        Near(-10, At("Main Camera").z);
        Assert.Equal(new Vector3(0, 0, -10), At("ArenaCamera"));
    }

    [Fact]
    public void CrosshairsFollowTheMouseAndTheGunLooksAtIt()
    {
        Start("play", "mouse 600 450");
        // Reset so the check below shows that a frame hides the cursor.
        Cursor.visible = true;
        Do("wait 1");
        // (600 - 400) × 10 / 300 = 6.67 and (450 - 300) × 10 / 300 = 5, through the size-10 main
        // camera at the origin.
        Near(6.67f, At("Crosshairs").x);
        Near(5, At("Crosshairs").y);
        Assert.False(Cursor.visible);
        // Atan2(-6.67, 5) in degrees is -53.13, so the gun's up points at the crosshairs.
        Near(-53.13f, Angle("Gun"));
    }

    [Fact]
    public void TheScoreTextShowsTheScore()
    {
        Start("play", "wait 1");
        ScoreUp.score = 30;
        Do("wait 1");
        Assert.Equal("30", Text("Score"));
    }

    [Fact]
    public void AtNoHealthTheGameEndsKeepingOnlyABeatenBest()
    {
        ScoreUp.bestsc = 40;
        Start("play", "wait 1");
        ScoreUp.score = 50;
        GameManager.PlayerHealth = 0;
        // The scene change waits for the end of a frame, so two frames cover the game's end and
        // the load.
        Do("wait 2");
        Assert.Equal(("GameOverScene", true), (SceneManager.active, Cursor.visible));
        Assert.Equal(("Score : 50", "Best Score : 50"), (Text("CurrentScore"), Text("BestScore")));
        Do("play", "wait 1");
        // A new game restores 100 health and a zero score.
        Assert.Equal((100f, 0), (GameManager.PlayerHealth, ScoreUp.score));
        ScoreUp.score = 30;
        GameManager.PlayerHealth = 0;
        Do("wait 2");
        // 30 does not beat 50, so the best stays.
        Assert.Equal("Best Score : 50", Text("BestScore"));
        Do("menu");
        Assert.Equal("StartScene", SceneManager.active);
    }
}
