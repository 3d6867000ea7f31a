/*
 * Byte enum of message content kinds, mostly request and response pairs with adjacent values (2/3,
 * 4/5, 7/8, 21/22, 31/32). Every name after TextResponse is an alias and adds no value.
 */
namespace IxmeFen.Defines
{
    public enum EMsgContent : byte
    {
        None = 0,

        Scope = 1,

        MetaDataRequest = 2,
        MetaDataResponse = 3,

        MetaKeysRequest = 4,
        MetaKeysResponse = 5,

        StoreListRegister = 6,
        StoreListRequest = 7,
        StoreListResponse = 8,

        LoginRequest = 9,
        LoginTanCode = 10,
        LoginResult = 11,
        LogoutRequest = 12,
        TerminateSession = 13,

        ExecuteRequest = 14,

        StateResponse = 15,

        ImageResponse = 16,

        EntityRequest = 21,
        EntityResponse = 22,

        TextRequest = 31,
        TextResponse = 32,

        // the names the app server uses
        NoneEmpty = None,
        ListStoreRequest = StoreListRequest,
        ListStoreResponse = StoreListResponse,
        UsrLoginRequest = LoginRequest,
        /// <summary>
        /// UsrRegisterRequest equals LoginTanCode (10), and StoreListRegister (6) has no alias. The
        /// plural names below equal the singular members.
        /// </summary>
        UsrRegisterRequest = LoginTanCode,
        UsrLoginResponse = LoginResult,
        UsrLogoutRequest = LogoutRequest,
        TermRequest = TerminateSession,
        ExecuteRequests = ExecuteRequest,
        EntityRequests = EntityRequest,
        TextRequests = TextRequest,
    }
}
