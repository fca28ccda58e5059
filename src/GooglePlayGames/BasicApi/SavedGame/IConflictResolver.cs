namespace GooglePlayGames.BasicApi.SavedGame
{
    // Provides user choices for resolving version conflicts.
    public interface IConflictResolver
    {
        /// <summary>
        /// Chooses the metadata for a given version.
        /// </summary>
        /// <param name="chosenMetadata">
        /// Chosen metadata. This metadata must be either the original, unmerged,
        /// or result of a previous call to save game.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);

        /// <summary>
        /// Resolves the conflict given a metadata update and data.
        /// A new save game is created to store the updated state.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata, this metadata instance
        /// will constrain the set of further actions. Common use is
        /// to choose one side of the conflict.</param>
        /// <param name="metadataUpdate">Metadata update.</param>
        /// <param name="updatedData">Updated data. May be the same as the chosen data.</param>
        void ResolveConflict(ISavedGameMetadata chosenMetadata, SavedGameMetadataUpdate metadataUpdate,
                             byte[] updatedData);
    }
}
