// Stand-in for Google Play Games: sign-in, sessions, achievements and best scores, in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames;

public class PlayGamesLocalUser {
    public bool authenticated;
    int sessions;

    /// <summary>
    /// Sign-in always succeeds here and counts a session, unlike the real service, where sign-in
    /// can fail.
    /// </summary>
    public void Authenticate (Action<bool> callback) { authenticated = true; sessions++; callback (true); }

    public void GetStats (Action<CommonStatusCodes, PlayerStats> callback) =>
        callback (authenticated ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, new PlayerStats { NumberOfSessions = sessions });
}

public class PlayGamesPlatform {
    public static bool DebugLogEnabled;
    static PlayGamesPlatform instance;
    public PlayGamesLocalUser localUser = new ();
    Dictionary<string, double> progress = new ();
    Dictionary<string, long> scores = new ();
    string leaderboard;

    public static void InitializeInstance (PlayGamesClientConfiguration config) => instance = new ();
    public static void Activate () => Social.Active = instance;
    public void SetDefaultLeaderboardForUI (string id) => leaderboard = id;
    public void SignOut () => localUser.authenticated = false;

    public void ReportProgress (string id, double value, Action<bool> callback) {
        if (localUser.authenticated) progress[id] = value;
        callback (localUser.authenticated);
    }

    public void ReportScore (long score, string board, Action<bool> callback) {
        if (localUser.authenticated) scores[board] = Math.Max (score, scores.GetValueOrDefault (board));
        callback (localUser.authenticated);
    }

    /// <summary>
    /// Prints each id and its progress to the console instead of opening the Play Games
    /// achievements screen.
    /// </summary>
    public void ShowAchievementsUI () { foreach (var p in progress) Console.WriteLine (p.Key + " " + p.Value); }
    public void ShowLeaderboardUI () => Console.WriteLine (leaderboard + " " + scores.GetValueOrDefault (leaderboard));
}
