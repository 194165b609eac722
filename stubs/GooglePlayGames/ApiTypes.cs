// Stand-in for the Google Play Games plug-in's API types that the project's own files under
// src/GooglePlayGames/ name in their delegates and interfaces (the plug-in is not here).
// Declarations only: nothing in the game uses a member of them.
namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface IConflictResolver { }

	public interface ISavedGameMetadata { }
}
