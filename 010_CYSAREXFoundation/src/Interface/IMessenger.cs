using System;

namespace CYSAREX.Foundation.Interface
{
    /// <summary>
    ///     A messenger is a class that passes messages between objects.
    /// </summary>
    public interface IMessenger
    {
        /// <summary>
        ///     Sends the specified message to all recipients.
        /// </summary>
        /// <typeparam name="TMessage">The type of message to send.</typeparam>
        /// <param name="message">The message to send to the recipients.</param>
        void Send<TMessage>(TMessage message);

        /// <summary>
        /// The second type parameter limits delivery to recipients of that type; the message type
        /// alone does not say which target gets it.
        /// </summary>
        void Send<TMessage, TTarget>(TMessage message);

        /// <summary>
        ///     Sends the specified message to all listrecipients that are assigned
        ///     to the specified.
        /// </summary>
        /// <typeparam name="TMessage">The type of message to send.</typeparam>
        /// <param name="message">The message to send to the recipients.</param>
        /// <param name="token">A token for a messaging channel.
        ///     If a recipient registers using the same token, it will
        ///     receive the message.</param>
        void Send<TMessage>(TMessage message, Object token);

    }
}
