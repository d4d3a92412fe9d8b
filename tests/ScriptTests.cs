using System;
using System.IO;
using UnityEngine;
using Xunit;
using G = Zenritro_GPGManager;

// The scripts keep static state, so all tests stand in one class and run one at a time.
public class ScriptTests {
    readonly StringWriter log = new ();

    public ScriptTests () {
        Console.SetOut (log);
        Body ("").AddComponent<G> ().unlockAchievementsInThisLevel = new[] { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
        // Runs the component's Start, which AddComponent queued at time zero.
        Engine.Advance (0);
    }

    /// <summary>
    /// The tag doubles as the name, so copies made by Instantiate are named "tag(Clone)".
    /// </summary>
    static GameObject Body (string tag) => new GameObject (tag) { tag = tag };

    static Collider Enter (string tag) => Body (tag).AddComponent<Collider> ();

    static Collision Hit (string tag) => new Collision { gameObject = Body (tag) };

    [Fact]
    public void PlayerReachingGoalCompletesLevel () {
        var goal = Body ("");
        var panel = goal.AddComponent<CheckTrigger> ().LevelComplete = Body ("");
        Engine.Advance (0);
        goal.SendMessage ("OnTriggerEnter", Enter ("Enemy"));
        ChainLink.isLevelFail = true;
        goal.SendMessage ("OnTriggerEnter", Enter ("Player"));
        Assert.False (panel.activeSelf || CheckTrigger.isLevelComplete);
        ChainLink.isLevelFail = false;
        goal.SendMessage ("OnTriggerEnter", Enter ("Player"));
        Assert.True (panel.activeSelf && CheckTrigger.isLevelComplete);
    }

    [Fact]
    public void LinkHittingGroundSparksForTwoSeconds () {
        var spark = Body ("Spark");
        spark.AddComponent<DestroyInSec> ();
        // Once the template is out of Scene, Engine.Call skips its queued Start and any messages
        // sent to it, while its clones are created in Scene and still run.
        Engine.Scene.Remove (spark);
        var link = Body ("Link");
        link.transform.position.y = 2;
        link.AddComponent<CheckTrigger> ().SparkEffect = spark;
        Engine.Advance (0);
        link.SendMessage ("OnCollisionEnter", Hit ("Player"));
        link.SendMessage ("OnCollisionEnter", Hit ("ground"));
        Predicate<GameObject> isSpark = o => o.name == "Spark(Clone)";
        // Nothing has spawned 0.9 s after the ground hit, and by 2.9 s exactly one clone exists,
        // at the link's height of 2, so the Player hit spawned none.
        Engine.Advance (0.9f);
        Assert.False (Engine.Scene.Exists (isSpark));
        Engine.Advance (2);
        Assert.Equal (2, Assert.Single (Engine.Scene.FindAll (isSpark)).transform.position.y);
        Engine.Advance (0.2f);
        // With the level complete, a further ground hit spawns nothing, and the first clone is
        // gone by 5.1 s.
        CheckTrigger.isLevelComplete = true;
        link.SendMessage ("OnCollisionEnter", Hit ("ground"));
        Engine.Advance (2);
        Assert.False (Engine.Scene.Exists (isSpark));
    }

    [Fact]
    public void AutoGoogleSignInSignsInOnceAndLogsSessions () {
        G.AutoGoogleSignIn ();
        G.AutoGoogleSignIn ();
        // The stub counts one session per Authenticate, so a single success line and a count of 1
        // show that sign-in ran once.
        Assert.Equal ("Google Play Success=True\n1\n", log.ToString ());
    }

    [Fact]
    public void AchievementsUnlockByLevelAndByNumber () {
        G.checkAchievementUnlock (15);
        G.showAchievements ();
        G.checkAchievementUnlock (7);
        G.checkAchievementUnlock (15);
        G.UnLockThisAch (4);
        G.showAchievements ();
        Assert.StartsWith ("Google Play Not signed in Ach=2\n", log.ToString ());
        Assert.EndsWith ("UI\nYOUR_ACHIEVEMENT_ID_3 100\nYOUR_ACHIEVEMENT_ID_5 100\n", log.ToString ());
    }

    [Fact]
    public void LeaderboardShowsBestScoreAndNoneAfterSignOut () {
        G.showLeaderBoard ();
        G.submitScoreToLeaderBoard (300);
        G.submitScoreToLeaderBoard (200);
        G.signOut ();
        G.submitScoreToLeaderBoard (500);
        G.getStats ();
        G.showLeaderBoard ();
        // The board still shows 300, because the stub keeps the higher of 300 and 200, and the 500
        // sent after signOut never reached it.
        Assert.EndsWith ("Ach=500\nGoogle Play Success=True\nOpening ShowLeaderboardUI\nYOUR_LEADERBOARD_ID 300\n", log.ToString ());
    }
}
