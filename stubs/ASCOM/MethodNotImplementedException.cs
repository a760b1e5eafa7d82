// Stand-in for the ASCOM Platform: the exception a driver throws for a member it does not implement.
using System;

namespace ASCOM
{
    public class MethodNotImplementedException : Exception
    {
        public MethodNotImplementedException(string method)
            : base(method + " is not implemented by this driver.")
        {
        }
    }
}
