/*
 * Edits one SubscribtionItems object in place, keeping its subscribers and subscriptions string
 * lists free of duplicates. Nothing is saved here; callers persist the object that owns the items.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject.Conversations.Subscribtions;
using Evrifen.Service.Utilities;

namespace Common.Updaters.Users
{
    public class SubscriptionHandler : ISubscriptionHandler
    {
        private readonly SubscribtionItems _items;

        public SubscriptionHandler(SubscribtionItems items)
        {
            // Every method writes through _items, so a null list is rejected once at construction.
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            _items = items;
        }

        public void AddSubscriber(string contact)
        {
            if (contact.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(contact));

            // The list is created on the first add, so a new item set needs no setup; Contains
            // uses ordinal string equality, keeping each contact at most once.
            if (_items.Subscribers == null)
                _items.Subscribers = new List<string>();

            if (!_items.Subscribers.Contains(contact))
                _items.Subscribers.Add(contact);
        }

        public void RemoveSubscriber(string contact)
        {
            if (contact.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(contact));

            // RemoveAll drops every copy of the contact; a null list is treated as empty and is
            // not created.
            _items.Subscribers?.RemoveAll(a => a == contact);
        }

        public void AddSubscriptions(string contact)
        {
            if (contact.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(contact));

            if (_items.Subscriptions == null)
                _items.Subscriptions = new List<string>();

            if (!_items.Subscriptions.Contains(contact))
                _items.Subscriptions.Add(contact);
        }

        public void RemoveSubscriptions(string contact)
        {
            if (contact.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(contact));

            _items.Subscriptions?.RemoveAll(a => a == contact);
        }
    }
}
