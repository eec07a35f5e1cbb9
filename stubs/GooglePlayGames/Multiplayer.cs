// Stand-in for Google Play Games: the multiplayer types that BasicApi's delegates name.
namespace GooglePlayGames.BasicApi.Multiplayer {

	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
