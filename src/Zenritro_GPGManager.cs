/*
 * Wraps Google Play Games sign-in, achievements, leaderboard and player stats behind static
 * methods for a Unity scene. Awake stores the instance in mee, and Start configures and activates
 * the Play Games platform and fills the achievement ID table, so both must run before the static
 * calls are used. An achievement is unlocked by finding the current level in
 * unlockAchievementsInThisLevel and using that position to pick the ID in allAchievements. A
 * successful auto sign-in leads to getStats, which forwards the session count to the instance's
 * GameObject by message.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Zenritro_GPGManager : MonoBehaviour
{
	public static Zenritro_GPGManager mee;

	/// <summary>
	/// Parallel to allAchievements: element i is the level that unlocks achievement i, so with {3,
	/// 7, ...} and currentLevel 7 the ID in allAchievements[1] is reported.
	/// </summary>
	public int[] unlockAchievementsInThisLevel=new int[10];

	/// <summary>
	/// Static, so it survives scene loads and auto sign-in is attempted at most once per run.
	/// </summary>
	private static bool autoSignInOnceDone=false;
	public static string[] allAchievements=new string[10];

	void Awake(){
		mee=this;
	}

	void Start ()
	{
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		
		// Initialize and activate the platform
		PlayGamesPlatform.InitializeInstance(config);
		
		PlayGamesPlatform.DebugLogEnabled = false;
		
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
		
		// set the default leaderboard
		((PlayGamesPlatform) Social.Active).SetDefaultLeaderboardForUI ("YOUR_LEADERBOARD_ID");
		
		allAchievements [0] = "YOUR_ACHIEVEMENT_ID_1";
		allAchievements [1] = "YOUR_ACHIEVEMENT_ID_2";
		allAchievements [2] = "YOUR_ACHIEVEMENT_ID_3";
		allAchievements [3] = "YOUR_ACHIEVEMENT_ID_4";
		allAchievements [4] = "YOUR_ACHIEVEMENT_ID_5";
		allAchievements [5] = "YOUR_ACHIEVEMENT_ID_6";
		allAchievements [6] = "YOUR_ACHIEVEMENT_ID_7";
		allAchievements [7] = "YOUR_ACHIEVEMENT_ID_8";
		allAchievements [8] = "YOUR_ACHIEVEMENT_ID_9";
		allAchievements [9] = "YOUR_ACHIEVEMENT_ID_10";

	}
	public static void AutoGoogleSignIn(){
		if (autoSignInOnceDone) {
			return;
		}
		// Set before authenticating, so a failed or still-pending attempt is not retried by later
		// calls.
		autoSignInOnceDone = true;
		if (Social.localUser != null && Social.localUser.authenticated) {
			getStats ();
		} else {
			Social.localUser.Authenticate (success => {
				Debug.Log ("Google Play Success=" + success); 
				if(success){
					getStats();
				}
			});
		}

	}
	public static void showAchievements(){
		if (mee == null) {
			Zenritro_Utils2018.jarToast("GooglePlayManager.cs not added...", false, false);
		}
		// When not signed in, sign-in is attempted first and the UI opens only if it succeeds.
		if (Social.localUser.authenticated) {
				Debug.Log ("Opening ShowAchievementsUI");
				Social.ShowAchievementsUI ();
		} else {
			
			Social.localUser.Authenticate (success => {
				Debug.Log ("Google Play Success=" + success);
				if (success) {
					Debug.Log ("Opening ShowAchievementsUI");
					Social.ShowAchievementsUI ();
				}
			});
		}

	}
	
	public static void showLeaderBoard(){
		if (mee == null) {
			Zenritro_Utils2018.jarToast("GooglePlayManager.cs not added...", false, false);
		}
		if(Social.localUser.authenticated){
			Debug.Log ("Opening ShowLeaderboardUI");
			Social.ShowLeaderboardUI();		
		}
		else{	
			Social.localUser.Authenticate (success => {
				Debug.Log ("Google Play Success=" + success);	
				if (success) {
					Debug.Log ("Opening ShowLeaderboardUI");
					Social.ShowLeaderboardUI();	

				}
			});
		}	
	}

	public static void checkAchievementUnlock(int currentLevel){
		if (mee==null || mee.unlockAchievementsInThisLevel.Length<allAchievements.Length) {
			Zenritro_Utils2018.jarToast("Achievements are not defined in unlockAchievementsInThisLevel \n or GooglePlayManager.cs not added..", false, false);
		
		}
		try{
		// IndexOf returns the first matching position or -1, so a level listed twice only unlocks
		// the earlier achievement.
		int achievementIndex=  Array.IndexOf(mee.unlockAchievementsInThisLevel, currentLevel);
		if(achievementIndex!=-1){
			if(Social.localUser.authenticated){
				// Progress 100 marks the achievement fully unlocked; the callback toasts the
				// outcome with the ID.
				Social.ReportProgress(allAchievements[achievementIndex],100, success => { Zenritro_Utils2018.jarToast("Acheivement Unlocked=" +success+ " id=" +allAchievements[achievementIndex], true, false);});
			}
			else{
				Zenritro_Utils2018.jarToast("Google Play Not signed in Ach=" +achievementIndex, true, false);
			}
		}
		}
		catch(Exception e){
			Debug.LogError("Acheivement error" +e.Message);
		}
	}
	public static void UnLockThisAch(int achNo){
		// Unlike checkAchievementUnlock there is no sign-in check, and achNo must be between 0 and
		// 9.
		Social.ReportProgress(allAchievements[achNo],100, success => { Zenritro_Utils2018.jarToast("Acheivement Unlocked=" +success+ " id=" +allAchievements[achNo], true, false);});
	}

	public static void submitScoreToLeaderBoard(int score){
		if(Social.localUser.authenticated){
			// Reports to the same leaderboard ID that Start sets as the default for the
			// leaderboard UI.
			Social.ReportScore(score,"YOUR_LEADERBOARD_ID", 	success => { Zenritro_Utils2018.jarToast("Google Play Leader Score submitted=" +score, true, false);});
		}
		else{
			Zenritro_Utils2018.jarToast("Google Play Not signed in Ach=" +score, true, false);
		}
		
		
	}

	public static void signOut ()
	{
		((PlayGamesPlatform)Social.Active).SignOut ();
		Debug.Log ("Signed Out");
	}

	public static void getStats ()
	{
		((PlayGamesLocalUser)Social.localUser).GetStats ((rc, stats) => {
			if (rc <= CommonStatusCodes.Success) {
				Debug.Log (stats.NumberOfSessions);		
				// SendMessage calls a method named playerstats on components of the GameObject
				// that Awake stored in mee.
				mee.gameObject.SendMessage("playerstats",stats.NumberOfSessions);
			}
		});
	}
}
