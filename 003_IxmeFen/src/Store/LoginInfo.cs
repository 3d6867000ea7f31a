/*
 * Holds a login key, an optional authorization header and an expiry value.
 */
#nullable enable
using System;

namespace IxmeFen.Store
{
    public class LoginInfo
    {
        public Guid LoginKey { get; set; }
        public string? AuthHeader { get; set; } = null;
        public long LoginExpire { get; set; } = 0;
    }
}
