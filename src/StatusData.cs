/*
 * Shares a status code, a status text and a running list of status messages between threads, with
 * one lock guarding every field. Callers set the text and IncludeTextInList, then call
 * StatusUpdated. StatusUpdated appends the text to the list when the flag is on and then notifies
 * statusChanged subscribers.
 */
using System.Collections.Generic;
using System.Linq;

namespace zennono
{
    // --------------------------------------------------
    // Status (modal) ----------------
    // --------------------------------------------------
    class StatusData
    {
        #region StatusData for external callers
        public bool StatusCode
        {
            get
            {
                // The value is copied inside the lock and returned after it is released; the other
                // properties follow the same pattern.
                bool statCode = false;
                lock (statusLock)
                {
                    statCode = statusCode;
                }
                return statCode;
            }
            set
            {
                lock (statusLock)
                {
                    statusCode = value;
                }
            }
        }
        public string StatusText
        {
            get
            {
                string statText = string.Empty;
                lock (statusLock)
                {
                    statText = statusText;
                }
                return statText;
            }
            set
            {
                lock (statusLock)
                {
                    statusText = value;
                }
            }
        }
        public bool IncludeTextInList
        {
            get
            {
                bool incTextInList = false;
                lock (statusLock)
                {
                    incTextInList = includeTextInList;
                }
                return incTextInList;
            }
            set
            {
                lock (statusLock)
                {
                    includeTextInList = value;
                }
            }
        }
        /// <summary>
        /// Returns the live list. The lock covers only fetching the reference; StatusUpdated and
        /// ClearStatus change the list under statusLock.
        /// </summary>
        public List<string> StatusList
        {
            get
            {
                List<string> statList = null;
                lock (statusLock)
                {
                    statList = statusList;
                }
                return statList;
            }
        }
        /// <summary>
        /// The list append happens under the lock, but statusChanged is raised after the lock is
        /// released. Handlers can therefore read the locking properties without this call still
        /// holding the lock. Handlers run on the thread that called StatusUpdated.
        /// </summary>
        public void StatusUpdated()
        {
            lock (statusLock)
            {
                if (includeTextInList)
                {
                    statusList.Add(statusText);
                }
            }

            // fire any listening clients method, if any
            if (statusChanged != null)
            {
                statusChanged(this);
            }
        }
        /// <summary>
        /// Empties the text and the list, but leaves StatusCode and IncludeTextInList unchanged and
        /// raises no event.
        /// </summary>
        public void ClearStatus()
        {
            lock (statusLock)
            {
                statusText = string.Empty;
                statusList.Clear();
            }
        }
        #endregion

        #region Special status data

        /// <summary>
        /// This one lock is taken by every property and by StatusUpdated and ClearStatus.
        /// </summary>
        object statusLock = new object();

        private bool statusCode;
        private string statusText;
        private bool includeTextInList;
        private List<string> statusList = new List<string>();
        #endregion

        #region Call back declaration and event hooking for automatic updates

        /// <summary>
        /// Called upon status code and text being reset (triggered from external caller).
        /// </summary>
        public event StatusChangedEventHandler statusChanged;

        public delegate void StatusChangedEventHandler(StatusData statusData);

        #endregion
    }
}
