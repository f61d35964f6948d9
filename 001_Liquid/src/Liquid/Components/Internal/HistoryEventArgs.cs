/*
 * Event arguments that carry one HistoryEvent value to handlers, supplied either at construction
 * or later through the read-write property.
 */
using System;

namespace Liquid.Components.Internal
{
    public class HistoryEventArgs : EventArgs
    {
        private HistoryEvent _historyEvent;

        #region Constructors

        /// <summary>
        /// Leaves the wrapped HistoryEvent at its type's default until the property is assigned.
        /// </summary>
        public HistoryEventArgs()
            : base()
        {
        }

        public HistoryEventArgs( HistoryEvent historyEvent ) : base()
        {
            _historyEvent = historyEvent;
        }

        #endregion

        #region Properties

        public HistoryEvent HistoryEvent
        {
            get
            {
                return _historyEvent;
            }
            set
            {
                _historyEvent = value;
            }
        }

        #endregion
    }
}
