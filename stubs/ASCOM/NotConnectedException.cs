// Stand-in for the ASCOM Platform: the exception a driver throws for a member that needs a connection.
using System;

namespace ASCOM
{
    public class NotConnectedException : Exception
    {
        public NotConnectedException(string message)
            : base(message)
        {
        }
    }
}
