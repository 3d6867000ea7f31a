/*
 * Binary envelope for a web reply: a 4-byte status code in BitConverter byte order followed by the
 * payload. On status OK the payload is the raw result bytes; otherwise it is the error text in
 * UTF-8. The byte-array constructor and GetBytes are the reading and writing halves of this
 * layout, e.g. status 200 with three result bytes makes seven bytes.
 */
using System;
using System.Net;

namespace IxmeFen.Messaging
{
    public struct WebBagBinary
    {
        public HttpStatusCode HttpStatus;
        public bool IsSuccess { get => HttpStatus == HttpStatusCode.OK; }
        public byte[] Result;
        public string Error;

        public WebBagBinary(HttpStatusCode httpStatus, byte[] result = null, string error = null)
        {
            HttpStatus = httpStatus;
            Result = result;
            Error = error;
        }

        public WebBagBinary(byte[] rawBytes)
        {
            int rawLen = rawBytes?.Length ?? 0;
            int cntByte = 4;
            int dataLen = rawLen - cntByte;
            // Fewer than four bytes, including null input, cannot hold a status, so the status
            // becomes Unused and both payload fields stay null.
            if (rawLen < cntByte)
            {
                HttpStatus = HttpStatusCode.Unused;
                Result = null;
                Error = null;
                return;
            }

            HttpStatus = (HttpStatusCode)BitConverter.ToInt32(rawBytes, 0);
            if (HttpStatus == HttpStatusCode.OK)
            {
                Result = rawBytes.Extract(cntByte, dataLen);
                Error = null;
            }
            else
            {
                Result = null;
                Error = rawBytes.FromUTF8(cntByte, dataLen);
            }
        }

        public byte[] GetBytes()
        {
            byte[] byCode = BitConverter.GetBytes((int)HttpStatus);
            // Only one of Result or Error is written, chosen by the status, matching how the
            // reading constructor splits them.
            byte[] byErrOrResult = IsSuccess ? Result : Error.ToUTF8();
            return byCode.MergeWith(byErrOrResult);
        }

        public string ErrorMsg
        {
            // Status name and error text joined by a colon, e.g. "NotFound:" followed by the
            // error.
            get { return HttpStatus.ToString() + ":" + Error; }
        }
    }
}
