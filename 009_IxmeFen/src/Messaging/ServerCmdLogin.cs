/*
 * Handles register, login and logout messages for one websocket session bound to a store. Execute
 * copies the session and envelope ids into fields, which ProcessLogin and ProcessLogout then read,
 * so Execute must run first on each instance. A client login moves the session from NotAuthorized
 * through an optional WaitingForTAN step, where a code is sent by SMS, to Authorized. A service
 * login compares shared credentials from the server config. Each login request that gets past the
 * early checks is answered with the session state that results.
 */
using System;

using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Service;
using IxmeFen.WebSockets;

namespace IxmeFen.Messaging
{
    public class ServerCmdLogin : IServerCmd
    {
        private IAppService m_appService;
        private IWsSession m_wsSession;
        private ObjStore m_objStore;

        private CfgAppServer CfgAppServer { get { return m_appService.CfgAppServer; } }
        private ObjStorage ObjStorage { get { return m_appService.ObjStorage; } }
        private Data.DataStoreMgr DataStoreMgr { get { return m_appService.DataStoreMgr; } }

        public void Execute(IAppService appService, IWsSession wsSession, MsgEnvelope msgEnvelope)
        {
            // ServerMsgService creates a new instance for every message, so these fields only hold
            // data for the duration of a single Execute call.
            m_appService = appService;
            m_wsSession = wsSession;
            m_sessionId = wsSession.SessionId;
            m_storeId = msgEnvelope.StoreId;
            m_syncId = msgEnvelope.SyncId;
            // A store id that does not resolve to an ObjStore is only logged, and the client gets
            // no reply.
            m_objStore = ObjStorage.GetStore(m_storeId);
            if (m_objStore != null)
            {
                switch (msgEnvelope.Content)
                {
                    case EMsgContent.UsrRegisterRequest:
                    // Register and login requests take the same path; nothing below tells them
                    // apart.
                    case EMsgContent.UsrLoginRequest:
                        ProcessLogin(new MsgBagLogin(msgEnvelope.Buffer));
                        break;
                    case EMsgContent.UsrLogoutRequest:
                        ProcessLogout();
                        break;

                }
            }
            else
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, $"{"InitConfig"} no ObjStore {m_storeId}");

            }
        }

        private void ProcessLogin(MsgBagLogin loginRequest)
        {
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Info, "ProcessLogin");

            if (loginRequest.SessionType == ESessionType.WSClient)
            {
                // A blank store id returns before any reply is built, so the client gets no
                // response.
                if (m_storeId.IsBlank())
                    return;
                // A repeated login for the same store while already Authorized returns silently. A
                // login for a different store first resets the session, so no authorization
                // carries over between stores.
                if (m_wsSession.StoreId == m_storeId)
                {
                    if (m_wsSession.SessionState == ESessionState.Authorized)
                        return;
                }
                else
                {
                    m_wsSession.ClearSessionState();
                }

                // Both the TAN guid and the code must match the values held by the session. A
                // mismatch only increments TanCounter and leaves the state at WaitingForTAN. A
                // request without TAN data clears the session state instead.
                if (m_wsSession.SessionState == ESessionState.WaitingForTAN) {
                    if (loginRequest.TanGuid.IsUsed() && loginRequest.TanCode > 0)
                    {
                        // KeyUser and IsAdmUser were stored when the password check succeeded, so
                        // they are passed through unchanged.
                        if (m_wsSession.TanGuid == loginRequest.TanGuid && m_wsSession.TanCode == loginRequest.TanCode)
                            m_wsSession.SetSessionState(ESessionState.Authorized, m_storeId, m_wsSession.KeyUser, m_wsSession.IsAdmUser);
                        else
                            m_wsSession.TanCounter++;
                    }
                    else
                    {
                        m_wsSession.ClearSessionState();
                    }
                }

                SysUsrData usrData = null;
                // The password is checked only from NotAuthorized. A request that still sits in
                // WaitingForTAN after a wrong code is not re-authenticated by its username and
                // password.
                if (m_wsSession.SessionState == ESessionState.NotAuthorized)
                {
                    usrData = DataStoreMgr.AuthenticateUser(m_storeId, loginRequest.Username, loginRequest.Password);
                    if (usrData != null)
                    {
                        // When two-factor login is enabled, valid credentials lead to
                        // WaitingForTAN rather than Authorized, and the TAN step below then
                        // applies.
                        bool twoFactorLogin = m_appService.AllowTwoFactor;
                        m_wsSession.SetSessionState((twoFactorLogin ? ESessionState.WaitingForTAN : ESessionState.Authorized), m_storeId, usrData.RecKEY, usrData.IsUsrAdmin);
                    }
                }

                // Only when UpdateTanInfo returns true is the session's current TanCode sent. The
                // message reads as the local short date and time, then "- Code mTAN:" and the
                // code.
                if (m_wsSession.UpdateTanInfo())
                {
                    DateTime currentTime = DateTime.Now;
                    string smsNumber = "+41790000000";
                    string smsMessage = $"{currentTime.ToShortDateString()} {currentTime.ToShortTimeString()} - Code mTAN: {m_wsSession.TanCode}";

                    m_appService.SmsMsgServer.SendSmsMessage(smsNumber, smsMessage);
                }
            }
            else if (loginRequest.SessionType == ESessionType.Service)
            {
                // Both values must be non-empty and equal, so a blank SvcCredentials in the config
                // rejects every service login.
                if (loginRequest.Credentials.IsUsed() && CfgAppServer.SvcCredentials.IsUsed() && loginRequest.Credentials == CfgAppServer.SvcCredentials)
                {
                    // Service sessions are authorized without a store (Guid.Empty), with a fixed
                    // user key and no admin rights.
                    m_wsSession.SetSessionState(ESessionState.Authorized, Guid.Empty, 2147482646, false);
                }
                else
                {
                    m_wsSession.ClearSessionState();
                }
            }

            // The response is built after all state changes, so it reports success, a pending TAN
            // or a failure alike.
            MsgBagLogin msgBagResponse = new MsgBagLogin(EMsgContent.UsrLoginResponse)
            {
                SessionState = m_wsSession.SessionState,
                StoreId = m_wsSession.StoreId,
                KeyUser = m_wsSession.KeyUser,
                IsAdmUser = m_wsSession.IsAdmUser,
                TanGuid = m_wsSession.TanGuid,
            };
            // The envelope carries the request's store id and sync id so the client can match the
            // reply. A service session's bag still reports StoreId as Guid.Empty.
            MsgEnvelope msgEnvelopeResponse = new MsgEnvelope(EMsgTarget.Client, m_storeId, m_sessionId, m_syncId, msgBag: msgBagResponse);
            m_wsSession.SendEnvelope(msgEnvelopeResponse);
        }

        private void ProcessLogout()
        {
            // A logout is applied only when the session belongs to the envelope's store, and no
            // reply is sent.
            if (m_wsSession.StoreId == m_storeId)
            {
                m_wsSession.ClearSessionState();
            }
        }

        /// <summary>
        /// These defaults are overwritten at the start of every Execute call.
        /// </summary>
        private Guid m_storeId = Guid.Empty;
        private Guid m_sessionId = Guid.Empty;
        private Guid m_syncId = Guid.Empty;
    }
}
