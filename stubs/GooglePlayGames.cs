// Stand-in for the Google Play Games plug-in: sign-in always succeeds through Social; scores are the
// ones reported to each board through Social; a shown leaderboard is printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate() => Instance;

		public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			long[] scores = Social.scores.TryGetValue(board, out List<long> list) ? list.ToArray() : new long[0];
			// Unlike the real plug-in, this ignores start, rowCount, collection and timeSpan and
			// returns every score held for the board.
			callback(new LeaderboardScoreData { Valid = Social.localUser.authenticated, ApproximateCount = (ulong)scores.Length, Scores = scores });
		}

		public void SignOut() { Social.localUser.authenticated = false; }

		public void ShowLeaderboardUI(string board)
		{
			Console.WriteLine("Leaderboard " + board + ": " + (Social.scores.TryGetValue(board, out List<long> list) ? string.Join(", ", list) : ""));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores, PlayerCentered }
	public enum LeaderboardCollection { Public, Social }
	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

	public class LeaderboardScoreData
	{
		public bool Valid;
		public ulong ApproximateCount;
		public long[] Scores;
	}
}
