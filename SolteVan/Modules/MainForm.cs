/*
 * ServerStart logs a banner, then creates and starts a CServerManager. ServerStop needs
 * ServerStart to have run first, because it calls Stop on the stored instance before clearing the
 * reference.
 */
using ralmeTo.Common;
using MessengerCommon;

namespace SolteVan.Modules
{
    public class MainForm
    {
        CServerManager msgServer = null;

        #region -- [ServerManager Setting : Start,Stop] -------------------------------------------------
        public void ServerStart()
        {
            Log.BizLog("[ServerStart()]", "=========== 서버 프로그램 시작 ==============");
            msgServer = new CServerManager();
            msgServer.Start();
        }
        private void onAddUserInfo(CUserInfo userinfo)
        {
        }
        private void onRemoveUserInfo(CUserInfo userinfo)
        {
        }
        public void ServerStop()
        {
            msgServer.Stop();
            msgServer = null;
        }
        #endregion

        private delegate void procControl(object args);
    }
}
