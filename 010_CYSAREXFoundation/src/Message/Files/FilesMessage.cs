/*
 * Declares handler signatures for loading a single file, loading a batch of files and scanning.
 * Each handler is bound to one message type.
 */
using System;

namespace CYSAREX.Foundation.Message.Files
{
    public delegate void LoadFileStartEventHandler(Object sender, LoadFileStartMessage args);

    public delegate void LoadFileProgressEventHandler(Object sender, LoadFileProgressMessage args);

    public delegate void LoadFileEndEventHandler(Object sender, LoadFileEndMessage args);

    public delegate void LoadFileSuccessEventHandler(Object sender, LoadFileSuccessMessage args);

    public delegate void LoadFileFailedEventHandler(Object sender, LoadFileFailedMessage args);

    public delegate void LoadFilesStartEventHandler(Object sender, LoadFilesStartMessage args);

    /// <summary>
    /// The batch progress handler takes LoadFilesProgressInfo, not a type named as a message, so
    /// subscribers read progress from that type.
    /// </summary>
    public delegate void LoadFilesProgressEventHandler(Object sender, LoadFilesProgressInfo args);

    public delegate void LoadFilesEndEventHandler(Object sender, LoadFilesEndMessage args);

    public delegate void LoadFilesSuccessEventHandler(Object sender, LoadFilesSuccessMessage args);

    public delegate void LoadFilesFailedEventHandler(Object sender, LoadFilesFailedMessage args);

    public delegate void ScanFileEventHandler(Object sender, ScanFileMessage args);
}
