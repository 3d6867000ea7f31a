/*
 * ASP.NET Core middleware that accepts websocket upgrade requests on configured ports, or on any
 * port under IIS. A JWT is checked when running under IIS or when the request carries an oid
 * value. The token comes from an authorization header stored under that oid, and a failed check
 * ends the request with 401. The socket is then passed to IWsMgrService and held until the session
 * loop ends. Non-websocket requests and requests on other ports go to the next middleware.
 */
using System;
using System.Net.WebSockets;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http;

using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Service;

namespace IxmeFen.WebSockets
{
    public class WsServer
    {
        private const string cHdrAuthorization = "Authorization";
        public WsServer(RequestDelegate next, IAppService appService, IWsMgrService mgrService)
        {
            m_next = next;
            m_appService = appService;
            m_mgrService = mgrService ?? throw new ArgumentNullException("mgrService");
            // The port list is copied once at construction and is null when appService is null or
            // has no ports.
            m_wsPorts = appService?.WebSocketPorts;
        }

        private bool RunningIIS { get { return m_appService.CfgAppServer.RunningIIS; } }

        public async Task Invoke(HttpContext httpContext)
        {
            IxmeFenEventLog eventLog = IxmeFenEventLog.Current;
            if (httpContext.WebSockets.IsWebSocketRequest && IsValidPort(httpContext))
            {
                eventLog.WriteLine(ELogEvent.Verbose, "WS middleware connection: request");
                eventLog.WriteLine(ELogEvent.Verbose, "WS middleware auth: request");
                string oid = httpContext.Request.Query["oid"].ToString();
                // Outside IIS, a request without oid skips authentication entirely.
                if (RunningIIS || oid.IsUsed())
                {
                    Guid loginKey = oid.ToGuid();
                    // The oid is converted to a guid and used as the key for the stored header, so
                    // the client sends only this key and not the token itself.
                    string authHeader = m_appService.LoginList.GetAuthHeader(loginKey);
                    bool authSucceeded = false;
                    // This text is kept when no header is stored for the key.
                    string authFailure = "Token is missing";
                    if (authHeader.IsUsed())
                    {
                        // The header is placed on the request only so the JWT bearer handler can
                        // validate it, and is blanked right after so it does not stay on the
                        // request.
                        httpContext.Request.Headers[cHdrAuthorization] = authHeader;
                        eventLog.WriteLine(ELogEvent.Verbose, "WS middleware auth: check header");
                        AuthenticateResult authenticateResult = await httpContext.AuthenticateAsync(JwtBearerDefaults.AuthenticationScheme);
                        authSucceeded = authenticateResult.Succeeded;
                        // Failure is null when authentication fails without an exception, so the
                        // logged reason can be empty.
                        authFailure = authenticateResult.Failure?.ToString();
                        httpContext.Request.Headers[cHdrAuthorization] = string.Empty;
                    }

                    if (authSucceeded)
                    {
                        eventLog.WriteLine(ELogEvent.Verbose, "WS middleware auth: success");
                    }
                    else
                    {
                        eventLog.WriteLine(ELogEvent.Verbose, "WS middleware auth: error " + authFailure);
                        // The request ends with 401 before the socket is accepted.
                        httpContext.Response.StatusCode = StatusCodes.Status401Unauthorized;
                        return;
                    }
                }
                else
                {
                    eventLog.WriteLine(ELogEvent.Verbose, "WS middleware auth: skipped");
                }

                Guid sessionId = httpContext.Request.Query["id"].ToString().ToGuid();
                ESessionType sessionType = httpContext.Request.Query["of"].ToInteger().ToEnum<ESessionType>();
                // Both an id and a valid session type are required; otherwise the request ends
                // with 400 and no socket is accepted.
                if (sessionId.IsUsed() && (sessionType != ESessionType.Invalid))
                {
                    using WebSocket webSocket = await httpContext.WebSockets.AcceptWebSocketAsync().ConfigureAwait(false);
                    if (webSocket == null)
                    {
                        eventLog.WriteLine(ELogEvent.Verbose, "WS middleware connection: rejected");
                        return;
                    }
                    else
                    {
                        eventLog.WriteLine(ELogEvent.Verbose, "WS middleware connection: register");
                        // The await covers the whole session. True means the message loop ended
                        // normally; false means registration failed or the loop threw.
                        if (await m_mgrService.ProcessConnection(sessionType, sessionId, webSocket))
                            eventLog.WriteLine(ELogEvent.Verbose, "WS middleware connection: closed");
                        else
                            eventLog.WriteLine(ELogEvent.Verbose, "WS middleware connection: denied");
                        webSocket.Dispose();
                        return;
                    }
                }
                else
                {
                    httpContext.Response.StatusCode = StatusCodes.Status400BadRequest;
                }
            }
            else
            {
                Console.WriteLine($"WS middleware pass by > {httpContext.Request.Path}");
                await m_next.Invoke(httpContext);
            }
        }

        private bool IsValidPort(HttpContext httpContext)
        {
            if (RunningIIS)
            {
                return true;
            }

            // Outside IIS, a Host header without a port fails the check. For example, with ports
            // [8080, 8081], a request to host:8081 passes, while host:9000 or a host without a
            // port is handed to the next middleware.
            var portCheck = httpContext.Request.Host.Port;
            if (portCheck.HasValue)
            {
                var httpPort = httpContext.Request.Host.Port.Value;
                // A null port list is treated as empty, so every request outside IIS then fails
                // the check.
                for (int i = 0; (m_wsPorts?.Length ?? 0) > i; ++i)
                {
                    if (m_wsPorts[i] == httpPort)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private readonly RequestDelegate m_next;
        private readonly IAppService m_appService;
        private readonly IWsMgrService m_mgrService;
        private readonly int[] m_wsPorts;
    }
}
