// Stand-in for the sign-in and leaderboard service: prints what it was asked.
using System;

public class csGooglePlay
{
	public static readonly csGooglePlay Inst = new csGooglePlay();

	public void SummitScore(int score) { Console.WriteLine("leaderboard: submit " + score); }
	public void ShowLeaderBoards() { Console.WriteLine("leaderboard: show"); }
}
