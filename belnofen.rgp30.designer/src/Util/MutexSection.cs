/*
 * Holds a named system-wide mutex for the lifetime of a using block: the constructor blocks until
 * the mutex is owned, and Dispose releases and closes it.
 */
using System;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;

namespace belnofen.rgp30.designer.Util
{
    /// <summary>
    /// 排他分岐
    /// </summary>
    public class MutexSection : IDisposable
    {
        private Mutex mutex;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        public MutexSection(string name)
        {
            mutex = CreateMutex(name);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        void IDisposable.Dispose()
        {
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Mutex作成
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>Mutex</returns>
        private Mutex CreateMutex(string name)
        {
            // Everyone is granted full control, so processes running under other accounts can open
            // the same mutex.
            MutexAccessRule rule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                                                       MutexRights.FullControl,
                                                       AccessControlType.Allow);

            MutexSecurity security = new MutexSecurity();
            security.AddAccessRule(rule);

            // The Global prefix puts the name in the namespace shared across all sessions.
            name = @"Global\" + name;

            Boolean newMutexCreate;
            Mutex newMutex = new Mutex(false, name, out newMutexCreate, security);
            try
            {
                // Waits with no timeout; an AbandonedMutexException still leaves this thread
                // owning the mutex, so it is ignored and the section goes ahead.
                newMutex.WaitOne(-1, false);
            }
            catch (AbandonedMutexException)
            {

            }

            return newMutex;
        }
    }
}
