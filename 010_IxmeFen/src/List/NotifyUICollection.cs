/*
 * Wraps the base collection so WPF can read it across threads and, on request, raises change
 * events on the UI dispatcher. The constructor uses the dispatcher it captures to register a lock
 * for cross-thread collection access. The overridden event path later sends each change
 * notification through that same dispatcher.
 */
using System.Windows.Threading;
using System.Windows.Data;
using System.Collections.Specialized;
using IxmeFen.WpfFunc;

namespace IxmeFen.List
{
    public class NotifyUICollection<TSource> : NotifyCollection<TSource>
    {
        public NotifyUICollection(bool useDispatcher = false)
            : base(true)
        {
            m_useDispatcher = useDispatcher;
            m_dispatcher = UIHelper.GetDispatcher();
            // Field initializers run before this body, so m_syncLock already exists here; if no
            // dispatcher is found, collection synchronization is never enabled.
            m_dispatcher?.Invoke(() => E_AllowCollectionCross());
        }

        #region METHODS

        protected override void FireCollectionChanged(NotifyCollectionChangedEventArgs eArgs)
        {
            if(m_useDispatcher && m_dispatcher != null)
            {
                // Invoke blocks the raising thread until handlers on the dispatcher thread finish.
                m_dispatcher.Invoke(() => E_CollectionChanged(eArgs));
            }
            else base.FireCollectionChanged(eArgs);
        }

        void E_AllowCollectionCross()
        {
            BindingOperations.EnableCollectionSynchronization(this, m_syncLock);
        }

        void E_CollectionChanged(NotifyCollectionChangedEventArgs eArgs)
        {
            BaseCollectionChanged(eArgs);
        }

        #endregion

        #region MEMBERS

        /// <summary>Synchronized lock object.</summary>
        object m_syncLock = new object();

        /// <summary>Dispatcher object from calling thread.</summary>
        private Dispatcher m_dispatcher = null;
        /// <summary>Control the use of dispatcher on notifying UI element while CollectionChanged event.</summary>
        bool m_useDispatcher = false;

        #endregion
    }
}
