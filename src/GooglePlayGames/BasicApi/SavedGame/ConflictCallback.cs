/*
 * Receives both conflicting saved-game versions with their data, plus the resolver that settles
 * them.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
                                          byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
