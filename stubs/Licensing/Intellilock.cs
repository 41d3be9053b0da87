// Stand-in for the server's licensing component. No licence can be read or made here, so it
// always answers unlicensed: the licensed reader and biometric-terminal limits are 0, and the
// limits stay in force (the data layer disables panels and refuses terminals past them).
using System.Threading;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.Licensing
{
    public static class Intellilock
    {
        /// <summary>Readers the licence allows: none while unlicensed.</summary>
        public const int LicensedReaders = 0;

        /// <summary>Biometric terminals the licence allows: none while unlicensed.</summary>
        public const int LicensedBioTerminals = 0;

        private static int readersInUse;

        /// <summary>Readers counted against the licence.</summary>
        public static int ReadersInUse => Volatile.Read(ref readersInUse);

        public static void AddReaders(int count)
        {
            Interlocked.Add(ref readersInUse, count);
        }

        /// <summary>Releases readers; the count never goes below 0.</summary>
        public static void RemoveReaders(int count)
        {
            int cur, next;
            do
            {
                cur = Volatile.Read(ref readersInUse);
                next = cur - count < 0 ? 0 : cur - count;
            }
            while (Interlocked.CompareExchange(ref readersInUse, next, cur) != cur);
        }

        /// <summary>
        /// Readers still free after a panel of the given type is added: negative means the limit
        /// is passed.
        /// </summary>
        public static int ReadersCanBeAdded(eACType acType, bool bBoardOnly)
        {
            return LicensedReaders - ReadersInUse - ReaderInfo.ReadersPerPanel(acType, bBoardOnly);
        }

        public static int GetBioTerminalsLimit()
        {
            return LicensedBioTerminals;
        }
    }
}
