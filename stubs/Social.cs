// Stand-in for the social and leaderboard types that src/CYRETIX/av.cs names in its delegates
// (JSONObject, FOGUser, FOGScore); nothing else uses them.
public class JSONObject { }

public class FOGUser { }

public class FOGScore { }
