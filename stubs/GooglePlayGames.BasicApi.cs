// Stand-in for the Google Play Games types that the scripts use.
namespace GooglePlayGames.BasicApi;

public enum CommonStatusCodes { Success, SignInRequired }

public class PlayerStats { public int NumberOfSessions; }

public class PlayGamesClientConfiguration {
    public class Builder { public PlayGamesClientConfiguration Build () => new (); }
}
