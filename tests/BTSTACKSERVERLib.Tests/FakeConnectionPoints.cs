/*
 * Records the connection-point calls a test makes instead of reaching a real stack server. The
 * container logs each interface id it is asked for and always hands back its one point. That point
 * gives out rising cookies and records each sink it is given and each cookie released. Tests then
 * read these lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace BTSTACKSERVERLib.Tests
{
    // Managed fakes of the stack server's connection point container and connection point.
    class FakeConnectionPointContainer : IConnectionPointContainer
    {
        /// <summary>
        /// Each requested interface id is appended in call order, duplicates included, so a test
        /// can check both what was asked for and how often.
        /// </summary>
        public readonly List<Guid> Requested = new List<Guid>();
        public readonly FakeConnectionPoint Point = new FakeConnectionPoint();

        /// <summary>
        /// Every request returns the same point whatever the id, so all sinks land in one Advised
        /// table.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            Requested.Add(riid);
            ppCP = Point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
    }

    class FakeConnectionPoint : IConnectionPoint
    {
        /// <summary>
        /// Maps each cookie handed out to its sink; a cookie stays here after Unadvise, which is
        /// logged separately.
        /// </summary>
        public readonly Dictionary<int, object> Advised = new Dictionary<int, object>();
        public readonly List<int> Unadvised = new List<int>();
        /// <summary>
        /// Cookies start at 100 and rise by one per Advise: the first sink gets 100, the second
        /// 101.
        /// </summary>
        int nextCookie = 100;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            Advised.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie) { Unadvised.Add(dwCookie); }

        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
}
