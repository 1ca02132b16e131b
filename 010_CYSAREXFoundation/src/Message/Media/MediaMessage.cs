/*
 * Declares handler signatures for media items and playlists, both on the device and on the local
 * side. Each operation has start, next or success, complete and failure handlers bound to their
 * own message types, so a subscriber needs one method for each stage it follows.
 */
using System;
using CYSAREX.Foundation.Message.Media;

namespace CYSAREX.Foundation.Message.Media
{
    /// <summary>
    /// In these delegate names the stages are Start and Complete, while the message types use
    /// Started and Completed.
    /// </summary>
    public delegate void QueryDeviceItemStartEventHandler(Object sender, QueryDeviceItemStartedMessage args);

    public delegate void QueryDeviceItemNextEventHandler(Object sender, QueryDeviceItemNextMessage args);

    public delegate void QueryDeviceItemCompleteEventHandler(Object sender, QueryDeviceItemCompletedMessage args);

    public delegate void QueryDeviceItemFailureEventHandler(Object sender, QueryDeviceItemFailureMessage args);

    /// <summary>
    /// Adding items to the device reports success and failure apart from completion.
    /// </summary>
    public delegate void AddDeviceItemStartEventHandler(Object sender, AddDeviceItemStartedMessage args);

    public delegate void AddDeviceItemSuccessEventHandler(Object sender, AddDeviceItemSuccessMessage args);

    public delegate void AddDeviceItemFailureEventHandler(Object sender, AddDeviceItemFailureMessage args);

    public delegate void AddDeviceItemCompleteEventHandler(Object sender, AddDeviceItemCompletedMessage args);

    public delegate void QueryDevicePlaylistStartEventHandler(Object sender, QueryDevicePlaylistStartedMessage args);

    public delegate void QueryDevicePlaylistNextEventHandler(Object sender, QueryDevicePlaylistNextMessage args);

    public delegate void QueryDevicePlaylistCompleteEventHandler(Object sender, QueryDevicePlaylistCompletedMessage args);

    public delegate void QueryDevicePlaylistFailureEventHandler(Object sender, QueryDevicePlaylistFailureMessage args);

    public delegate void QueryLocalItemStartEventHandler(Object sender, QueryLocalItemStartedMessage arg);

    public delegate void QueryLocalItemNextEventHandler(Object sender, QueryLocalItemNextMessage arg);

    public delegate void QueryLocalItemCompleteEventHandler(Object sender, QueryLocalItemCompletedMessage arg);

    public delegate void QueryLocalItemFailureEventHandler(Object sender, QueryLocalItemFailureMessage arg);

    /// <summary>
    /// These delegates are named AddLocalMediaItem but take AddLocalItem message types, so search
    /// by the message type when tracing them.
    /// </summary>
    public delegate void AddLocalMediaItemStartEventHandler(Object sender, AddLocalItemStartedMessage args);

    public delegate void AddLocalMediaItemSuccessEventHandler(Object sender, AddLocalItemSuccessMessage args);

    public delegate void AddLocalMediaItemFailureEventHandler(Object sender, AddLocalItemFailureMessage args);

    public delegate void AddLocalMediaItemCompleteEventHandler(Object sender, AddLocalItemCompletedMessage args);

    /// <summary>
    /// Progress for adding to the device is declared here among the local handlers. It uses
    /// lowercase object, which is the same type as Object.
    /// </summary>
    public delegate void AddDeviceMediaItemProgressEventHandler(object sender, AddDeviceMediaItemProgressMessage args);

    /// <summary>
    /// The local playlist query follows the device playlist query above, stage for stage.
    /// </summary>
    public delegate void QueryLocalPlaylistStartEventHandler(Object sender, QueryLocalPlaylistStartedMessage arg);

    public delegate void QueryLocalPlaylistNextEventHandler(Object sender, QueryLocalPlaylistNextMessage arg);

    public delegate void QueryLocalPlaylistCompleteEventHandler(Object sender, QueryLocalPlaylistCompletedMessage arg);

    public delegate void QueryLocalPlaylistFailureEventHandler(Object sender, QueryLocalPlaylistFailureMessage arg);
}
