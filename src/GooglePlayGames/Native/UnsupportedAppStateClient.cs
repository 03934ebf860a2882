/*
 * Implements AppStateClient by refusing every call: the message is passed through
 * Misc.CheckNotNull and kept, and both LoadState and UpdateState throw NotImplementedException
 * carrying it, without calling the listener.
 */
using System;
using GooglePlayGames.OurUtils;
namespace GooglePlayGames.Native
{
    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            this.mMessage = Misc.CheckNotNull(message);
        }

        public void LoadState(int slot, GooglePlayGames.BasicApi.OnStateLoadedListener listener)
        {
            throw new System.NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data, GooglePlayGames.BasicApi.OnStateLoadedListener listener)
        {
            throw new System.NotImplementedException(mMessage);
        }
    }
}
