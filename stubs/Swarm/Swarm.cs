// Stand-in for the sign-in and leaderboard service: nobody is ever signed in; submitted scores are recorded.
using System.Collections.Generic;

public static class Swarm
{
    public static bool isLoggedIn() { return false; }
}

public static class SwarmLeaderboard
{
    /// <summary>Every score submitted, as (leaderboard id, score).</summary>
    public static List<KeyValuePair<int, float>> Submitted = new List<KeyValuePair<int, float>>();

    public static void submitScore(int id, float score) { Submitted.Add(new KeyValuePair<int, float>(id, score)); }
}
