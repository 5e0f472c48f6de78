using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Implemented by GooglePlay Games to provide information about Saved Games.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata"/> has previously been opened.
        /// Indicates that the saved game was previously returned from OpenWithAutomaticConflictResolution
        /// or OpenWithManualConflictResolution.  Although it is possible for the filename to be
        /// reused between close and open, the implementation may not be able to ensure that
        /// the save is serving a user consistent data if the data was reopened with a reused
        /// id.
        /// <returns><c>true</c>, if this saved game was previously opened, <c>false</c> otherwise.</returns>
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename for this saved game data.  Filenames must be unique and consist of
        /// only letters, numbers, dot (.), dash (-) and underscore (_).  This value can only be
        /// retrieved by the client that created it.  Because the filepath can be reused, it is
        /// advisible to open a different file when the player wants to start to avoid any
        /// confusion as to which game is being saved.  The maximum filename length is 100
        /// characters.
        /// </summary>
        /// <value>The filename.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the user provided description of this saved game data.  This is a user-provided
        /// string and should not be assumed to be unique or consistent.  This property is
        /// optional and can be null.  The maximum length for this property is 100 characters.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the URL of an image representing this saved game data.  This may be null in which
        /// case it is recommended that a generic icon be used instead.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total time played in this game as a TimeSpan.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last modified timestamp of these bytes.  This is provided so that providers
        /// can order competing saves without inspecting the bytes.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
