using System;

namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// A failure of a remote call that is reported to the peer as a fault reply.
    /// </summary>
    public class ArtesRemoteException : Exception
    {
        public ArtesRemoteException(string message)
            : base(message)
        {
        }

        public ArtesRemoteException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
