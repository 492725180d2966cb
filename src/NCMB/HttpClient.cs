/*
 * Declares the callback signatures for HTTP responses, as text or as raw bytes, and the four
 * request methods.
 */
using NCMB.Internal;
using UnityEngine;

namespace NCMB
{
  internal delegate void HttpClientCallback(int statusCode, string responseData, NCMBException e);
  internal delegate void HttpClientFileDataCallback(int statusCode, byte[] responseData, NCMBException e);
}

namespace NCMB.Internal
{
  internal enum ConnectType
  {
    GET,
    POST,
    PUT,
    DELETE,
  }
}
