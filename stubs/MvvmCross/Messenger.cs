// Stands in for the MvvmCross 8 messenger plugin (IMvxMessenger, MvxMessage, MvxSubscriptionToken),
// written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    /// <summary>Identifies one subscription; disposing it unsubscribes.</summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private Action _unsubscribe;

        internal MvxSubscriptionToken(Action unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }

        public void Dispose()
        {
            System.Threading.Interlocked.Exchange(ref _unsubscribe, null)?.Invoke();
        }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;
        /// <summary>Delivers the message, on the publishing thread, to every subscription of its type or a base type.</summary>
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessenger : IMvxMessenger
    {
        private readonly List<(MvxSubscriptionToken Token, Type MessageType, Action<MvxMessage> Deliver)> _subscriptions =
            new List<(MvxSubscriptionToken, Type, Action<MvxMessage>)>();

        /// <summary>
        /// A subscription here lasts until its token is disposed, whether or not the token is still
        /// referenced. MvvmCross's Subscribe defaults to a weak reference, so there a subscription
        /// lapses once its token is garbage collected.
        /// </summary>
        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            MvxSubscriptionToken token = null;
            token = new MvxSubscriptionToken(() => Remove(token));
            lock (_subscriptions)
                _subscriptions.Add((token, typeof(TMessage), m => deliveryAction((TMessage)m)));
            return token;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage => token?.Dispose();

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            List<Action<MvxMessage>> receivers;
            lock (_subscriptions)
                receivers = _subscriptions.Where(s => s.MessageType.IsInstanceOfType(message)).Select(s => s.Deliver).ToList();
            foreach (var deliver in receivers)
                deliver(message);
        }

        private void Remove(MvxSubscriptionToken token)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => ReferenceEquals(s.Token, token));
        }
    }
}
