/*
 * Declares a callback that hands a resolver two conflicting saved-game versions along with their
 * data.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
    public delegate void ConflictCallback (IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
