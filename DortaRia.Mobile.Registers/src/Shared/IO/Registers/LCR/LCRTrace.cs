using System.Collections.Generic;
using System.Diagnostics;
using System;

namespace DortaRia.Mobile.Registers.Shared.IO.Registers.LCR
{
    /// <summary>
    /// Static class to assist in tracing and debugging
    /// </summary>
    public static class LCRTrace
    {
        #region Fields

        /// <summary>
        /// Switch that is used to enable tracing in the 'LCR' library
        /// </summary>
        static TraceSwitch mGeneral;

        /// <summary>
        /// Switch that is used to enable forced flushes after every write
        /// </summary>
        static bool mFlushOnWrite = false;

        /// <summary>
        /// Holds the trace listeners registered in this app
        /// </summary>
        static List<TraceListener> mListeners = new List<TraceListener>();

        #endregion

        #region Construction

        /// <summary>
        /// Static constructor 
        /// </summary>
        static LCRTrace()
        {
            // Create the general tracing switch
            mGeneral = new TraceSwitch("LCRII.General", "This is the general trace switch for LCRII library.", "Error");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines whether a flush should be called after every write
        /// </summary>
        public static bool FlushOnWrite
        {
            get { return mFlushOnWrite; }
            set { mFlushOnWrite = value; }
        }

        /// <summary>
        /// Adds a trace listener if it doesn't already exist
        /// </summary>
        /// <param name="iListener"></param>
        public static void AddListener(TraceListener iListener)
        {
            // Listeners can be added, removed and written to from different threads, so every
            // access to the list takes this lock.
            lock (mListeners)
            {
                // Duplicates are skipped so a listener added twice does not get each message
                // twice.
                if (!mListeners.Contains(iListener))
                {
                    mListeners.Add(iListener);
                }
            }
        }

        /// <summary>
        /// Removes a trace listener is it exists in the list
        /// </summary>
        /// <param name="iListener"></param>
        public static void RemoveListener(TraceListener iListener)
        {
            lock (mListeners)
            {
                mListeners.Remove(iListener);
            }
        }

        /// <summary>
        /// Removes all trace listeners
        /// </summary>
        public static void RemoveAllListeners()
        {
            lock (mListeners)
            {
                mListeners.Clear();
            }
        }

        /// <summary>
        /// Read under the same lock as the add and remove calls, so the count matches a consistent
        /// list.
        /// </summary>
        public static int ListenerCount
        {
            get
            {
                int count = 0;

                lock(mListeners)
                {
                    count = LCRTrace.mListeners.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Gets or sets the general tracing switch
        /// </summary>
        public static TraceSwitch General
        {
            get { return mGeneral; }
            set { mGeneral = value; }
        }

        /// <summary>
        /// Gets whether error tracing is enabled
        /// </summary>
        public static bool Error
        {
            // Reads the General switch each time, so replacing the switch through the setter
            // changes these levels straight away. A null General makes these getters throw.
            get { return General.TraceError; }
        }

        /// <summary>
        /// Gets whether informational tracing is enabled
        /// </summary>
        public static bool Info
        {
            get { return General.TraceInfo; }
        }

        /// <summary>
        /// Gets whether verbose tracing is enabled
        /// </summary>
        public static bool Verbose
        {
            get { return General.TraceVerbose; }
        }


        /// <summary>
        /// Gets whether warning tracing is enabled
        /// </summary>
        public static bool Warning
        {
            get { return General.TraceWarning; }
        }

        #endregion

        #region Tracing Methods

        // Write Method, which formats the message first
        // This should not throw exceptions, which could happen if the formatting failed.
        public static void Write(string iMessage, params object[] args)
        {
            try
            {
                // Format the message
                Write(string.Format(iMessage, args));
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Warning: Swallowed LCRTrace.Write exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Write the message to every listener, and flush as needed
        /// </summary>
        /// <param name="iMessage"></param>
        public static void Write(string iMessage)
        {
            try
            {
                TraceListener[] listeners;

                // lock the list of listeners
                lock (mListeners)
                {
                    // Copying the list inside the lock lets listener writes, which may be slow,
                    // run without holding the lock, and a listener removed meanwhile can still get
                    // this message.
                    listeners = mListeners.ToArray();
                }

                foreach (TraceListener listener in listeners)
                {
                    // An exception from one listener stops delivery to the listeners after it for
                    // this message, because the catch is outside the loop.
                    listener.Write(iMessage);
                    // The flag is read again on every listener, so a change during a write can
                    // affect only some listeners.
                    if (mFlushOnWrite)
                    {
                        listener.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Warning: Swallowed LCRTrace.WriteLine exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Write Line Method
        /// </summary>
        /// <param name="iMessage"></param>
        /// <param name="args"></param>
        public static void WriteLine(string iMessage, params object[] args)
        {
            // The newline is added before formatting, so it becomes part of the format string and
            // args still fill the placeholders.
            Write(iMessage + System.Environment.NewLine, args);
        }

        // Write Line Method
        public static void WriteLine(string iMessage)
        {
            Write(iMessage + System.Environment.NewLine );
        }

        // Write If
        public static void WriteIf(bool iCondition, string iMessage, params object[] args)
        {
            // The condition is checked before formatting, so a disabled trace skips the
            // string.Format cost.
            if (iCondition) Write(iMessage, args);
        }

        // Write If
        public static void WriteIf(bool iCondition, string iMessage)
        {
            if (iCondition) Write(iMessage);
        }

        // Write Line If
        public static void WriteLineIf(bool iCondition, string iMessage, params object[] args)
        {
            if (iCondition) WriteLine(iMessage, args);
        }

        // Write Line If
        public static void WriteLineIf(bool iCondition, string iMessage)
        {
            if (iCondition) WriteLine(iMessage);
        }

        #endregion
    }
}
