// Stand-in for Google Play Games, a sign-in service that is not rebuilt here. There is no account, so
// sign-in and every report answer false; each call writes one line with what was sent.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) { Send("sign-in", callback); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Send("ReportProgress " + achievementID + " " + progress, callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { Send("ReportScore " + board + " " + score, callback); }
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { Send("IncrementAchievement " + achievementID + " " + steps, callback); }
		public void ShowAchievementsUI() { Send("ShowAchievementsUI", null); }
		public void ShowLeaderboardUI(string leaderboardId) { Send("ShowLeaderboardUI " + leaderboardId, null); }

		static void Send(string call, Action<bool> callback)
		{
			Debug.Log("Play Games: " + call);
			if (callback != null) callback(false);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}
